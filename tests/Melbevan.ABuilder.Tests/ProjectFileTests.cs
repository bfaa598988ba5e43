/*
 * Checks that projects and institution specifications survive being written to disk and read back.
 * The first test does the XML write and read itself with JDOM and XMLABuilderProjectFormatter. The
 * second goes through the builder's Save and Open actions on a non-ASCII description. The last two
 * check that copies of a specification keep their text, one through the experiment launcher and
 * one through the project generator, which must keep every byte. Every test writes under the
 * system temp folder and deletes its files in a finally block.
 */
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
            // A constant generator of 3, which is why the loaded population below must have
            // exactly three agents.
            generator.setAgentNumber(new ConstantNumericValueGenerator(3));
            experiment.addGenerator(generator);
            project.addExperiment(experiment);

            var file = java.io.File.createTempFile("project", ".xml", null);
            try
            {
                var formatter = new XMLABuilderProjectFormatter();
                var writer = new java.io.PrintWriter(new java.io.BufferedWriter(new java.io.FileWriter(file)));
                // The ISO-8859-1 encoding set on the format is what the XML declaration will name.
                // The project text here is all ASCII, so its bytes are the same in any common
                // charset the writer might use.
                var format = org.jdom.output.Format.getPrettyFormat();
                format.setEncoding("ISO-8859-1");
                var outputter = new org.jdom.output.XMLOutputter();
                outputter.setFormat(format);
                outputter.output(new org.jdom.Document(formatter.toElement(project)), writer);
                writer.close();

                var reader = new java.io.BufferedReader(new java.io.FileReader(file));
                var document = new org.jdom.input.SAXBuilder().build(reader);
                reader.close();
                // Rebuilds the project from the parsed root element and gives the formatter the
                // saved file's folder as well.
                var loaded = formatter.toABuilderProject(document.getRootElement(), file.getParentFile());

                // Besides equals, the description and the generator's output are checked one by
                // one. The generator is reached through Java lists, whose get returns Object and
                // so needs the casts.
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

        // A project whose text is not ASCII, saved by the Save action, opens with the same text.
        [Fact]
        public void ProjectSavedByTheSaveActionOpensWithItsAccents()
        {
            var file = java.io.File.createTempFile("project", ".xml", null);
            try
            {
                var builder = new AgentBuilder(false, false);
                // The project is given this file, so the Save action below writes to it. The
                // description holds ñ, so a wrong charset on save or open would change the text.
                builder.getProperties().setProject(new ABuilderProject("pesca", "a\u00f1o de captura"), file);
                // Runs the Save action as a menu click would, with a null event.
                new es.quatavan.welvinia.melbevan.abuilder.action.SaveABuilderProjectAction(builder).actionPerformed(null);

                var opened = new AgentBuilder(false, false);
                // openProject reports success as a boolean; the opened builder then holds the read
                // project.
                Assert.True(new es.quatavan.welvinia.melbevan.abuilder.action.OpenABuilderProjectAction(opened).openProject(file));
                Assert.Equal("a\u00f1o de captura", opened.getProperties().getProject().getTextDescription());
            }
            finally
            {
                file.delete();
            }
        }

        /// <summary>
        /// Subclass that makes the launcher's storeSpecificationInFile callable from the test. It
        /// passes null and the default locale to the base constructor.
        /// </summary>
        class SpecificationCopier : AMELIABuilderExperimentLauncher
        {
            public SpecificationCopier() : base(null, java.util.Locale.getDefault()) { }
            public java.io.File copy(EInstitutionProperties eInstitution) => storeSpecificationInFile(eInstitution);
        }

        // The copy of an institution's specification that an experiment's child reads keeps its
        // text.
        [Fact]
        public void ExperimentCopyOfASpecificationKeepsItsAccents()
        {
            var source = java.io.File.createTempFile("EInstitution", ".xml", null);
            java.io.File copy = null;
            try
            {
                // Writes UTF-8 without a byte order mark, matching the encoding named in the
                // declaration.
                System.IO.File.WriteAllText(source.getPath(), "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ElectronicInstitution name=\"Pesca\"><Description>a\u00f1o</Description></ElectronicInstitution>", new System.Text.UTF8Encoding(false));
                var eInstitution = new EInstitutionProperties("Pesca");
                eInstitution.setSpecification(source.getPath());
                // copy stays null if this call throws, which is why the finally block checks it
                // before deleting.
                copy = new SpecificationCopier().copy(eInstitution);
                var document = new org.jdom.input.SAXBuilder().build(copy);
                Assert.Equal("a\u00f1o", document.getRootElement().getChildText("Description"));
            }
            finally
            {
                source.delete();
                if (copy != null)
                    copy.delete();
            }
        }

        // The simple agent builder's copy of a specification written in ISO-8859-1 keeps its bytes.
        [Fact]
        public void GeneratedProjectCopiesItsSpecificationByteForByte()
        {
            // A fresh random folder under the temp path, so runs do not collide; it is deleted
            // recursively at the end.
            var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            var specification = System.IO.Path.Combine(root, "Pesca.xml");
            try
            {
                System.IO.Directory.CreateDirectory(root);
                // In ISO-8859-1 the ñ is a single byte, so any re-encoding of the copy would
                // change the byte array.
                var bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>\n<ElectronicInstitution name=\"Pesca\"><Description>a\u00f1o</Description></ElectronicInstitution>\n");
                System.IO.File.WriteAllBytes(specification, bytes);
                // The project name holds í. The assertion expects the copy to take that name, as
                // doc/Pesquería.xml under the output folder.
                var project = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator("Pesquer\u00eda");
                project.setEInstitutionPath(specification);
                project.setDirectories(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectDirectoryStructure(System.IO.Path.Combine(root, "out")));
                project.generate(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConsoleGeneratorListener());
                // Compares raw bytes rather than text, so even a change that keeps the same
                // characters fails.
                Assert.Equal(bytes, System.IO.File.ReadAllBytes(System.IO.Path.Combine(root, "out", "doc", "Pesquer\u00eda.xml")));
            }
            finally
            {
                System.IO.Directory.Delete(root, true);
            }
        }
    }
}
