/*
 * Property bag describing one gene parameter: its kind, its value bounds and default, labels for
 * both ends, its name, category and id, and a gender flag. It has no behaviour.
 */
using System;

namespace Zalmetro.Genetics
{
  public class GeneticParameter : MarshalByRefObject
  {
    public GeneticParameter()
    {
    }

    public GeneType Type { get; set; }
    public float MinValue { get; set; }
    public float MaxValue { get; set; }
    public float DefaultValue { get; set; }
    public string LabelMin { get; set; }
    public string LabelMax { get; set; }
    public string Name { get; set; }
    public string Category { get; set; }
    public int Id { get; set; }
    public bool GenderSpecific { get; set; }

  }
}
