/*
 * Human genotype: gene 80, Chromosome's sex gene, is Boolean, with four ancestor-level chances.
 */
namespace Zalmetro.Genetics
{
  public class HumanGenotype : GenotypeDescription
  {
    public HumanGenotype()
      : base("os")
    {

      BooleanGenes.Add(80);

      AncestorProbabilities = new float[] { 0.1f, 0.05f, 0.02f, 0.01f };
    }
  }
}
