/*
 * Tests chromosome crossover, mutation and outfit randomising against the os genotype, which the
 * static constructor sets up once. Parent builds chromosomes whose listed genes all hold a single
 * value, so a child's gene values show which parent they came from: 0.8 from the father and -0.8
 * from the mother. Each test calls Generate on a child holding Father and Mother and checks the
 * result, the gene ids, the ranges and the values. Gene 80, the sex gene, is left out of the value
 * checks; the child's sex is checked through Gender instead.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalmetro.Genetics;
using Zalmetro.OpenSim;

namespace Zalmetro.Genetics.Tests
{
    public class GeneticsTests
    {
        static GeneticsTests()
        {
            // Runs once, before any Gene in these tests is created.
            OsBotAppearanceManager.InitOsGenotype();
        }

        /// <summary>Some shape, skin and hair genes of genotype "os" and the sex gene 80, all at one value.</summary>
        private static Chromosome Parent(float value)
        {
            var chromosome = new Chromosome();
            foreach (var id in new[] { 1, 2, 4, 80, 105, 108, 112 })
                chromosome.Genes.Add(new Gene(id, value));
            return chromosome;
        }

        [Theory]
        [InlineData(Chromosome.CrossoverType.CloneFather)]
        [InlineData(Chromosome.CrossoverType.CloneMother)]
        [InlineData(Chromosome.CrossoverType.RandomSplit)]
        [InlineData(Chromosome.CrossoverType.RandomExchange)]
        [InlineData(Chromosome.CrossoverType.GameteSimulation)]
        public void GeneratesAChildByEachCrossover(Chromosome.CrossoverType crossover)
        {
            // Opposite parent values make the source of each value visible: a clone copies one
            // parent exactly, and every other crossover must land between -0.8 and 0.8.
            var father = Parent(0.8f);
            var mother = Parent(-0.8f);
            var child = new Chromosome { Father = father, Mother = mother };

            Assert.True(child.Generate(crossover, Sex.Male, 0.5f, new List<string>(), 0, false));

            // The child has the father's gene ids in the same order, each value within that gene's
            // own minimum and maximum.
            Assert.Equal(father.Genes.Select(g => g.Id), child.Genes.Select(g => g.Id));
            Assert.All(child.Genes, g => Assert.InRange(g.Value, g.MinValue, g.MaxValue));
            Assert.Equal(Sex.Male, child.Gender);
            var inherited = child.Genes.Where(g => g.Id != 80).Select(g => g.Value).ToList();
            if (crossover == Chromosome.CrossoverType.CloneFather)
                Assert.All(inherited, v => Assert.Equal(0.8f, v));
            else if (crossover == Chromosome.CrossoverType.CloneMother)
                Assert.All(inherited, v => Assert.Equal(-0.8f, v));
            else
                Assert.All(inherited, v => Assert.InRange(v, -0.8f, 0.8f));
        }

        [Fact]
        public void GameteSimulationWithoutDeepInheritanceTakesNothingFromGrandparents()
        {
            var grandparent = Parent(0.8f);
            // Repeated ten times because the crossover is random, and a single run could pass by
            // chance.
            for (int i = 0; i < 10; i++)
            {
                var father = Parent(0f);
                var mother = Parent(0f);
                // Every grandparent slot holds 0.8 while both parents hold 0, so any nonzero value
                // in the child would have come from a grandparent.
                father.Father = father.Mother = mother.Father = mother.Mother = grandparent;
                var child = new Chromosome { Father = father, Mother = mother };

                Assert.True(child.Generate(Chromosome.CrossoverType.GameteSimulation, Sex.Male, 0.5f, new List<string>(), 0, false));

                Assert.All(child.Genes.Where(g => g.Id != 80), g => Assert.Equal(0f, g.Value));
            }
        }

        [Fact]
        public void GenerateNeedsBothParents()
        {
            var child = new Chromosome { Father = Parent(0.8f) };
            // Without a mother, Generate returns false and adds no genes, even for CloneFather.
            Assert.False(child.Generate(Chromosome.CrossoverType.CloneFather, Sex.Female, 0.5f, new List<string>(), 0, false));
            Assert.Empty(child.Genes);
        }

        [Fact]
        public void MutatesOnlyGenesOfTheGivenGroups()
        {
            var child = new Chromosome { Father = Parent(0.8f), Mother = Parent(0.8f) };

            // The group list holds only hair and 100 is passed; every gene outside hair must keep
            // the father's 0.8, whatever the hair genes become.
            Assert.True(child.Generate(Chromosome.CrossoverType.CloneFather, Sex.Male, 0.5f, new List<string> { "hair" }, 100, false));

            Assert.All(child.Genes.Where(g => g.Id != 80 && g.Category != "hair"), g => Assert.Equal(0.8f, g.Value));
        }

        [Fact]
        public void RandomizesOutfitsFromTheCatalogueByGenderAndLeastUse()
        {
            var catalogue = new Appearance();
            // The three skirts differ only in Gender; the hat depends on item 5 through
            // Dependencies and lists two attachment points.
            catalogue.AllFeatures.Add(new AppearanceItem { Id = 1, Name = "skirt f", Type = "Skirt", Gender = Sex.Female });
            catalogue.AllFeatures.Add(new AppearanceItem { Id = 2, Name = "skirt u", Type = "Skirt", Gender = 2 });
            catalogue.AllFeatures.Add(new AppearanceItem { Id = 3, Name = "skirt m", Type = "Skirt", Gender = Sex.Male });
            catalogue.AllFeatures.Add(new AppearanceItem { Id = 4, Name = "hat", Type = "Attachment", Gender = 2, AttachmentPoints = new[] { "Skull", "Chin" }, Dependencies = new[] { 5 } });
            catalogue.AllFeatures.Add(new AppearanceItem { Id = 5, Name = "hair u", Type = "Hair", Gender = 2 });

            var first = new List<AppearanceItem>();
            var second = new List<AppearanceItem>();
            // Two randomisations for a female draw from the same catalogue, so the second call
            // sees what the first took.
            catalogue.Randomize(first, Sex.Female);
            catalogue.Randomize(second, Sex.Female);

            // the skirt is forced; the least-used one is taken next
            var skirts = first.Concat(second).Where(w => w.Type == "Skirt").Select(w => w.Name).OrderBy(w => w);
            // Across both outfits the skirts are exactly skirt f and skirt u, one each: the male
            // skirt is not offered to a female, and the same skirt is not taken twice.
            Assert.Equal(new[] { "skirt f", "skirt u" }, skirts);
            // Any hat that was chosen keeps just one of its two attachment points.
            foreach (var hat in first.Concat(second).Where(w => w.Name == "hat"))
                Assert.Contains(Assert.Single(hat.AttachmentPoints), new[] { "Skull", "Chin" });
        }
    }
}
