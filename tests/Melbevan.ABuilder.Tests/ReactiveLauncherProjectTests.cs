/*
 * Tests the reactive agent launcher and reactive scenes. The first test builds a builder project
 * in memory. It holds one automate agent type whose generator project has one agent with an
 * initial role and a main task. The test writes the project as XML to a temporary file, configures
 * the launcher with the sample institution specification and that file, and checks that the role
 * shows up. The second test uses a scene subclass with an empty pattern list and a recording
 * flowchart controller.
 */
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
            // The type's generator project is shared by the agent and its task: the task is built
            // against it, both are registered in its lists, and only then is the type added to the
            // project.
            var generator = type.getProjectGenerator();
            var agent = new EIAgentGenerator();
            agent.setProject(generator);
            agent.setClassName("Fisher");
            // FisherMan is the role the final assertion looks for among the launcher's reactive
            // roles.
            agent.setInitRole("FisherMan");
            var task = new TaskGenerator(generator, "MainTask", "agents");
            generator.getTasks().add(task);
            agent.setMainTask(task);
            generator.getAgents().add(agent);
            project.addAgentType(type);

            // With a null directory the file goes to the system temporary directory; the finally
            // block deletes it even when an assertion fails.
            var file = java.io.File.createTempFile("project", ".xml", null);
            try
            {
                var formatter = new XMLABuilderProjectFormatter();
                formatter.setAgentBuilder(builder);
                var writer = new java.io.FileWriter(file);
                // The formatter's element becomes the root of a JDOM document written through the
                // FileWriter, and the writer is closed before the launcher reads the file so its
                // content is flushed.
                new org.jdom.output.XMLOutputter().output(new org.jdom.Document(formatter.toElement(project)), writer);
                writer.close();

                var launcher = new DefaultReactiveEIAgentLauncher();
                var spec = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml");
                // configure takes command-line style arguments, -ei= for the institution
                // specification and -project= for the saved project, and must return true before
                // the roles are queried.
                Assert.True(launcher.configure(new[] { "-ei=" + spec, "-project=" + file.getPath() }));
                // The roles are checked through their string form, so this passes whenever that
                // string lists the role name.
                Assert.Contains("FisherMan", launcher.getReactiveRoles().ToString());
            }
            finally
            {
                file.delete();
            }
        }

        // A message that none of the scene's message patterns binds still reaches the scene's
        // flowchart.
        [Fact]
        public void SceneHandsAMessageNoPatternBindsToItsFlowchart()
        {
            var scene = new LaunchedScene();
            scene.received(new es.quatavan.welvinia.melbevan.ameli.content.SceneMessage("inform", null, null, null));
            Assert.True(scene.Flowchart.Received);
        }

        class RecordingFlowchart : es.quatavan.welvinia.melbevan.abuilder.layers.reactive.controller.SceneActionsFCController
        {
            /// <summary>
            /// Set by received; the test reads it on the same thread right after the call.
            /// </summary>
            public bool Received;
            public override void received(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message) { Received = true; }
        }

        class LaunchedScene : ReactiveScenePerf
        {
            public readonly RecordingFlowchart Flowchart = new RecordingFlowchart();
            /// <summary>
            /// Replaces the base scene's message patterns with an empty list, so no pattern can
            /// bind, and makes the recording flowchart the scene's controller.
            /// </summary>
            public LaunchedScene() : base("auction")
            {
                messagePatterns = new java.util.ArrayList();
                fcController = Flowchart;
            }
        }
    }
}
