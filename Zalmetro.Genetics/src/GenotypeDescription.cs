/*
 * Base for a genotype definition. It sorts gene ids into per-kind lists and holds per-gene
 * parameters keyed by id. Subclasses fill the lists and AncestorProbabilities in their
 * constructors, as HumanGenotype does. GenotypeManager finds a description by its Id, or by
 * whether GeneticParameters holds a gene's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalmetro.Genetics
{
	public abstract class GenotypeDescription
	{
		protected GenotypeDescription(string id)
		{
			Id = id;
			DiscreteGenes = new List<int>();
			RangeGenes = new List<int>();
			CombinationGenes = new List<int>();
			BooleanGenes = new List<int>();
			ValueGenes = new List<ValueGene>();
			ReferenceGenes = new List<int>();
			GeneticParameters = new Dictionary<int, GeneticParameter>();
		}

		public Dictionary<int, GeneticParameter> GeneticParameters { get; protected set; }
		public string Id { get; protected set; }

		public List<int> DiscreteGenes { get; protected set; }
		public List<int> RangeGenes { get; protected set; }
		public List<int> CombinationGenes { get; protected set; }
		public List<int> BooleanGenes { get; protected set; }
		public List<ValueGene> ValueGenes { get; protected set; }
		public List<int> ReferenceGenes { get; protected set; }

		/// <summary>
		/// Chance per ancestor level, read deepest-first by Chromosome's DeepInheritance. It is
		/// null unless a subclass sets it, and each entry must be a value Probability.Evaluate
		/// accepts.
		/// </summary>
		public float[] AncestorProbabilities { get; protected set; }

    public List<GeneGroup> GeneGroups { get; set; }


    public class GeneGroup
    {
      public GeneGroup()
      {
      }

      public List<int> Genes { get; set; }
      public List<float> Percentages { get; set; }
    }


    public class ValueGene
    {
      public ValueGene()
      {
      }

      public int GeneId { get; set; }
      public List<string> Values { get; set; }
    }

    public GeneType GetType(Gene gene)
    {
      return GetType(gene.Id);
    }

		/// <summary>
		/// Lists are checked in the order Range, Combination, Boolean, Reference. DiscreteGenes is
		/// never read here, so any unlisted id is Discrete.
		/// </summary>
		public GeneType GetType(int paramId)
		{
			if (RangeGenes.Any(w => (w == paramId)))
			{
				return GeneType.Range;
			}
			else if (CombinationGenes.Any(w => (w == paramId)))
			{
				return GeneType.Combination;
			}
			else if (BooleanGenes.Any(w => (w == paramId)))
			{
				return GeneType.Boolean;
			}
			else if (ReferenceGenes.Any(w => (w == paramId)))
			{
				return GeneType.Reference;
			}
			else
				return GeneType.Discrete;
		}

    public bool IsGroupGene(Gene gene)
    {
      // GeneGroups is not set by the constructor and must be assigned before this is called.
      return GeneGroups.Any(geneGroup => geneGroup.Genes.Any(w => w == gene.Id));
    }

		public bool IsReferenceGene(Gene gene)
		{
      return ReferenceGenes.Any(w => w == gene.Id);
		}
	}
}
