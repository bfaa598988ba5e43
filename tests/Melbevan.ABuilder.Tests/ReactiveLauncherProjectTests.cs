using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // AB-J10: the institution's reactive agent launcher takes the project file the agent builder
    // saved, with its agent types' generator projects.
    public class ReactiveLauncherProjectTests
    {
        [Fact]
        public void LauncherFindsTheRolesOfASavedBuilderProject()
        {
            var builder = new AgentBuilder(false, false);
            var project = new ABuilderProject("traders", "");
            var type = new AutomateAgentType("fisher", "");
            var generator = type.getProjectGenerator();
            var agent = new EIAgentGenerator();
            agent.setProject(generator);
            agent.setClassName("Fisher");
            agent.setInitRole("FisherMan");
            var task = new TaskGenerator(generator, "MainTask", "agents");
            generator.getTasks().add(task);
            agent.setMainTask(task);
            generator.getAgents().add(agent);
            project.addAgentType(type);

            var file = java.io.File.createTempFile("project", ".xml", null);
            try
            {
                var formatter = new XMLABuilderProjectFormatter();
                formatter.setAgentBuilder(builder);
                var writer = new java.io.FileWriter(file);
                new org.jdom.output.XMLOutputter().output(new org.jdom.Document(formatter.toElement(project)), writer);
                writer.close();

                var launcher = new DefaultReactiveEIAgentLauncher();
                var spec = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml");
                Assert.True(launcher.configure(new[] { "-ei=" + spec, "-project=" + file.getPath() }));
                Assert.Contains("FisherMan", launcher.getReactiveRoles().ToString());
            }
            finally
            {
                file.delete();
            }
        }
    }
}
