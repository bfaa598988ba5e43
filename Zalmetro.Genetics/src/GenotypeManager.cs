/*
 * Static registry of genotype descriptions, empty until callers add to it. Both lookups use First,
 * so a missing genotype throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zalmetro.Genetics
{
  public static class GenotypeManager
  {
    static GenotypeManager()
    {
      Genotypes = new List<GenotypeDescription>();
    }

    public static List<GenotypeDescription> Genotypes { get; private set; }

    public static GenotypeDescription GetGenotypeByGene(Gene gene)
    {
      return Genotypes.First(w => w.GeneticParameters.ContainsKey(gene.Id));
    }

    public static GenotypeDescription GetGenotypeById(string id)
    {
      return Genotypes.First(w => (w.Id == id));
    }

  }
}
