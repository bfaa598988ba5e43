/*
 * Named group of genes, saved to XML with its genes listed as Gene elements under Genes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalmetro.Genetics
{
  [XmlRoot]
  public class GeneCategory
  {
    public GeneCategory()
    {
      Genes = new List<Gene>();
    }

    [XmlElement]
    public string Name { get; set; }

    [XmlArrayItem("Gene"), XmlArray("Genes")]
    public List<Gene> Genes { get; set; }
  }
}
