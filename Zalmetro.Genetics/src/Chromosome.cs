/*
 * Holds a genome as a list of genes and breeds a child genome from the Father and Mother
 * chromosomes. Generate needs both parents, runs the chosen crossover, mutates a share of genes,
 * writes the sex gene and raises ChromosomeChanged. Crossovers merge gene lists into id-sorted
 * lists with CreateChromosome, copy one in with SetChromosome, then adjust values. Some values
 * come from an ancestor higher up the Father/Mother links, picked by DeepInheritance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using SLog;

namespace Zalmetro.Genetics
{
  [XmlRoot]
  public class Chromosome
  {
    public enum CrossoverType
    {
      CloneFather,
      CloneMother,
      RandomSplit,
      RandomExchange,
      GameteSimulation
    }

    /// <summary>
    /// Id of the gene that stores sex; HumanGenotype marks id 80 as a Boolean gene.
    /// </summary>
    private const int SexGeneId = 80;

    private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    private string _chromosome;

    #region Events
    /// <summary>
    /// Event occured when chromosome changed.
    /// </summary>
    public event Action<Chromosome> ChromosomeChanged;
    #endregion Events

    public Chromosome()
    {
      Genes = new List<Gene>();
    }

    [XmlArrayItem("Gene"), XmlArray("Genes")]
    public List<Gene> Genes { get; set; }

    [XmlIgnore]
    public Chromosome Mother { get; set; }

    [XmlIgnore]
    public Chromosome Father { get; set; }

    /// <summary>
    /// Set by Generate from the requested gender; unlike Mother and Father, it is saved to XML.
    /// </summary>
    public bool Male { get; set; }

    public int Gender
    {
      get
      {
        // Throws if no gene has the sex id; any nonzero integer value counts as male.
        return (Genes.Find(w => w.Id == SexGeneId).IntegerValue != 0) ? Sex.Male : Sex.Female;
      }
    }

    /// <summary>
    /// Merges gene lists. The first chromosome given wins for each id, later ones only add ids
    /// still missing, and the result is sorted by id. Gene objects are shared, not copied. For
    /// example, (Mother, Father, this) gives the mother's genes plus ids that only the father or
    /// the child has.
    /// </summary>
    private Chromosome CreateChromosome(params Chromosome[] chromosomes)
    {
      var newChromosome = new Chromosome();
      foreach (var chromosome in chromosomes)
      {
        foreach (Gene gene in chromosome.Genes)
        {
          if (!newChromosome.Genes.Any(w => w.Id == gene.Id))
            newChromosome.Genes.Add(gene);
        }
      }
      newChromosome.Genes.Sort(new GeneComparer());

      return newChromosome;
    }

    class GeneComparer : IComparer<Gene>
    {
      public int Compare(Gene x, Gene y)
      {
        return x.Id.CompareTo(y.Id);
      }
    }

    /// <summary>
    /// Sets the genes of this object to genes specified.
    /// </summary>
    /// <param name="genes">The genes.</param>
    public void SetChromosome(IEnumerable<Gene> genes, bool clone = false)
    {
      // With clone, only Id, Value and Name go into new Gene objects; without it, the list shares
      // the caller's Gene objects. Either way the Genes list is replaced rather than edited.
      var newGenes = new List<Gene>(Genes.Count);
      if (clone)
        foreach (var gene in genes)
          newGenes.Add(new Gene { Id = gene.Id, Value = gene.Value, Name = gene.Name });
      else
        newGenes.AddRange(genes);
      Genes = newGenes;
    }

    /// <summary>
    /// Sets the gene of this object.
    /// </summary>
    /// <param name="id">The gene ID.</param>
    /// <param name="value">The value.</param>
    /// <returns>True, if found. False, otherwise.</returns>
    public bool SetGene(int id, float value)
    {
      Gene gene = Genes.Find(w => w.Id == id);
      if (gene == null)
        return false;
      gene.Value = value;
      return true;
    }

    private bool IsReferenceGene(Gene gene)
    {
      return gene.Genotype.IsReferenceGene(gene);
    }

    public bool Generate(CrossoverType crossoverType, int gender, float fatherMotherRatio, List<string> mutationGroups, float geneMutationPercentage, bool allowDeepInheritance)
    {
      if (Father == null || Mother == null)
      {
        Log.Error("Chromosome generation error: Child needs to have father and a mother!");
        return false;
      }

      Crossover(crossoverType, fatherMotherRatio, allowDeepInheritance);
      Mutation(mutationGroups, geneMutationPercentage);

      Male = (gender == Sex.Male) ? true : false;


      // Throws if no gene has the sex id after crossover. Set on the 0–100 scale, so the value is
      // the gene's maximum (male) or minimum.
      Genes.Find(w => w.Id == SexGeneId).IntegerValue = (Male) ? 100 : 0;

      OnGenotypeChanged();
      return true;
    }

    private void Crossover(CrossoverType crossoverType, float fatherMotherRatio, bool allowDeepInheritance)
    {
      // An unlisted crossover type leaves the genes unchanged.
      switch (crossoverType)
      {
        case CrossoverType.CloneFather:
          CloneFrom(Father, true);
          break;
        case CrossoverType.CloneMother:
          CloneFrom(Mother, false);
          break;
        case CrossoverType.RandomSplit:
          RandomSplit(fatherMotherRatio);
          break;
        case CrossoverType.RandomExchange:
          RandomExchange(fatherMotherRatio, allowDeepInheritance);
          break;
        case CrossoverType.GameteSimulation:
          GameteSimulation(fatherMotherRatio, allowDeepInheritance);
          break;
      }
    }

    private void RandomSplit(float fatherMotherRatio)
    {
      // Both merges are built before Genes is cleared, so the child's own genes still supply ids
      // neither parent has.
      var momChromosome = CreateChromosome(Mother, Father, this);
      var dadChromosome = CreateChromosome(Father, Mother, this);

      // The ratio is the father's share, from 0 to 1. For example, 0.25 of 20 genes gives 5, so
      // the 5 lowest ids come from the father-first merge and the other 15 from the mother-first
      // one.
      var splitPoint = (int)(fatherMotherRatio * dadChromosome.Genes.Count);

      Genes.Clear();
      List<Gene> newGenes = new List<Gene>();
      for (int i = 0; i < splitPoint; i++)
        newGenes.Add(dadChromosome.Genes[i]);

      for (int i = splitPoint; i < momChromosome.Genes.Count; i++)
        newGenes.Add(momChromosome.Genes[i]);

      SetChromosome(newGenes, true);
    }

    private void RandomExchange(float fatherMotherRatio, bool allowDeepInheritance)
    {
      var momChromosome = CreateChromosome(Mother, Father, this);
      var dadChromosome = CreateChromosome(Father, Mother, this);


      // Here the ratio counts the other way. 0.75 of 20 genes gives (1 − 0.75) × 20 = 5 draws,
      // each copying a value at a random position into the mother-based copy. Positions can
      // repeat, so fewer than 5 genes may change.
      var point = (int)((1.0f - fatherMotherRatio) * dadChromosome.Genes.Count);

      SetChromosome(momChromosome.Genes, true);
      Chromosome target;
      var r = new Random();
      for (int i = 0; i < point; i++)
      {
        target = dadChromosome;
        if (allowDeepInheritance)
        {
          var deepAncestor = DeepInheritance();
          if (deepAncestor != null)
            target = CreateChromosome(deepAncestor, this);
        }
        Thread.Sleep(5);
        var geneIdx = r.Next(dadChromosome.Genes.Count);
        var ancestorGene = target.Genes[geneIdx];
        Genes[geneIdx].Value = ancestorGene.Value;
      }
    }

    private void GameteSimulation(float fatherMotherRatio, bool allowDeepInheritance)
    {

      var momChromosome = CreateChromosome(Mother, Father, this);
      var dadChromosome = CreateChromosome(Father, Mother, this);
      // The child starts as a copy of the mother-first merge, so Genes, dadChromosome and
      // momChromosome hold the same ids in the same order, and index i is one gene in all three.
      SetChromosome(momChromosome.Genes, true);

      var r = new Random();
      for (int i = 0; i < Genes.Count; ++i)
      {
        var fatherGene = dadChromosome.Genes[i];
        var motherGene = momChromosome.Genes[i];
        var childGene = Genes[i];

        if ((fatherGene == null) || (motherGene == null) || (childGene == null))
          continue;

        var deepAncestor = allowDeepInheritance ? DeepInheritance() : null;
        if (deepAncestor != null)
        {
          var parentChromosome = CreateChromosome(deepAncestor, this);
          var parentGene = parentChromosome.Genes.First(w => w.Id == childGene.Id);
          if (parentGene == null) continue;

          // The value moves from the ancestor's value toward the mother's by up to half the gap
          // between them.
          var variance = r.NextDouble() * (Math.Abs(parentGene.Value - motherGene.Value) / 2.0f);
          childGene.Value = (float)(parentGene.Value + ((parentGene.Value < motherGene.Value) ? 1 : -1) * variance);
        }
        else
        {
          // 1 − ratio is the chance to start from the father. Evaluate throws if that chance is
          // above 1 or between 0 and 0.000001.
          var bFather = Probability.Evaluate(1.0f - fatherMotherRatio);
          // For example, father 10, mother 20, father chosen: variance falls in [0, 5), so the
          // child gets 10 to just under 15 and never passes the midpoint.
          var variance = r.NextDouble() * (Math.Abs(fatherGene.Value - motherGene.Value) / 2.0f);

          if (bFather == true)
          {
            childGene.Value = (float)(fatherGene.Value + ((fatherGene.Value < motherGene.Value) ? 1 : -1) * variance);
          }
          else
          {
            childGene.Value = (float)(motherGene.Value + ((motherGene.Value < fatherGene.Value) ? 1 : -1) * variance);
          }
        }
      }
    }

    /// <summary>
    /// Copies genotype from given person.
    /// </summary>
    /// <param name="person">The person.</param>
    public void CloneFrom(Chromosome person, bool isFather)
    {
      if ((person == null) || (person.Genes == null))
      {
        Log.Error("Cloned person or its genotype does not exist!");
        return;
      }

      // This raises ChromosomeChanged too, so a clone made through Generate raises the event
      // twice.
      SetChromosome(person.Genes, true);
      OnGenotypeChanged();
    }

    private Chromosome DeepInheritance()
    {
      var ancestorsLevel = -1;
      // Check for ancestors.
      var genotype = Genes[0].Genotype;
      // Walks AncestorProbabilities from the deepest level up and keeps the first level whose roll
      // succeeds. For HumanGenotype, 0.01 is tried first, then 0.02, 0.05 and 0.1. If no roll
      // succeeds, the method returns null.
      for (int i = genotype.AncestorProbabilities.Length - 1; i >= 0; --i)
      {
        if (Probability.Evaluate(genotype.AncestorProbabilities[i]) == true)
        {
          ancestorsLevel = i;
          break;
        }
      }

      if (ancestorsLevel > -1)
      {
        // Starts at a random parent and climbs level + 1 more steps, stopping early at a missing
        // parent. Level 0 gives a grandparent; level 3 goes up to five generations above the
        // child.
        var startingChromosome = FatherMother(this);
        while (ancestorsLevel != -1)
        {
          var futureChromosome = FatherMother(startingChromosome);
          if (futureChromosome == null)
            break;
          startingChromosome = futureChromosome;
          --ancestorsLevel;
        }

        return startingChromosome;
      }
      return null;
    }

    private void Mutation(List<string> mutationGroups, float geneMutationPercentage)
    {
      var mutationCount = 0;
      // Only genes whose category is in mutationGroups may mutate; null or empty leaves all genes.
      var genes = Genes.Where(w => mutationGroups == null || mutationGroups.Count == 0 || mutationGroups.Contains(w.Category)).ToList();
      // The count is truncated, e.g. 50 eligible genes at 5% gives 2. Picks can repeat, so fewer
      // genes may change.
      mutationCount = (int)(genes.Count * (geneMutationPercentage / 100.0f));
      var r = new Random();
      for (int i = 0; i < mutationCount; i++)
      {
        Thread.Sleep(2);
        int geneIdx = r.Next(genes.Count);
        var gene = genes[geneIdx];
        // The new value lies on a 0.001 grid in [MinValue, MaxValue); equal bounds give MinValue.
        gene.Value = gene.MinValue + r.Next((int)((gene.MaxValue - gene.MinValue) * 1000.0f)) / 1000.0f;
      }
    }

    private Chromosome FatherMother(Chromosome person)
    {
      var random = new Random();
      Thread.Sleep(10);
      // 0–99 holds 50 odd numbers, so mother and father are equally likely.
      if (random.Next(100) % 2 == 1)
      {
        return person.Mother;
      }
      else
      {
        return person.Father;
      }
    }


    protected void OnGenotypeChanged()
    {
      if (ChromosomeChanged != null)
        ChromosomeChanged(this);
    }
  }
}
