using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // AB-J2: a project saved as the Save action writes it and read back as the Open action reads
    // it gives an equal project.
    public class ProjectFileTests
    {
        [Fact]
        public void SavedProjectOpensAsAnEqualProject()
        {
            var project = new ABuilderProject("market", "two traders");
            var platform = new PlatformProperties();
            platform.setName("local");
            project.addPlatform(platform);
            var experiment = new ABuilderExperiment("first", "one run");
            var generator = new AgentPopulationGenerator();
            generator.setAgentNumber(new ConstantNumericValueGenerator(3));
            experiment.addGenerator(generator);
            project.addExperiment(experiment);

            var file = java.io.File.createTempFile("project", ".xml", null);
            try
            {
                var formatter = new XMLABuilderProjectFormatter();
                var writer = new java.io.PrintWriter(new java.io.BufferedWriter(new java.io.FileWriter(file)));
                var format = org.jdom.output.Format.getPrettyFormat();
                format.setEncoding("ISO-8859-1");
                var outputter = new org.jdom.output.XMLOutputter();
                outputter.setFormat(format);
                outputter.output(new org.jdom.Document(formatter.toElement(project)), writer);
                writer.close();

                var reader = new java.io.BufferedReader(new java.io.FileReader(file));
                var document = new org.jdom.input.SAXBuilder().build(reader);
                reader.close();
                var loaded = formatter.toABuilderProject(document.getRootElement(), file.getParentFile());

                Assert.True(project.equals(loaded));
                Assert.Equal("two traders", loaded.getTextDescription());
                var loadedGenerator = (AgentPopulationGenerator)((ABuilderExperiment)loaded.getExperiments().get(0)).getGenerators().get(0);
                Assert.Equal(3, loadedGenerator.nextAgentPopulation().size());
            }
            finally
            {
                file.delete();
            }
        }
    }
}
