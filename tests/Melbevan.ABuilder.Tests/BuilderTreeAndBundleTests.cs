/*
 * Exercises the agent builder and its generators through their public members and, in one test, a
 * non-public one. A helper opens a builder on a project with one platform and one automate agent
 * type, and the tests read back the tree and the enabled state of its actions. The other tests
 * walk several table models for column editors, load resource bundles by class, run the experiment
 * launcher with an empty environment, commit a number editor with one bad field and write a class
 * header from a licence file. Each test builds its own objects, so no state passes between them.
 */
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.node;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.islander.views;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using Xunit;

namespace Melbevan.ABuilder.Tests
{
    // The builder's window with a project that holds agent types: its tree, the tree's popup
    // actions, the agent-type wizard's EI-agent table, and the bundles its screens and the
    // generator read.
    public class BuilderTreeAndBundleTests
    {
        /// <summary>
        /// Registers the platform and the agent type on the project before handing it to the
        /// builder's properties, so the tree and actions are built from a project that already has
        /// content.
        /// </summary>
        static AgentBuilder OpenedBuilder()
        {
            var builder = new AgentBuilder(false, false);
            var project = new ABuilderProject("traders", "");
            var platform = new PlatformProperties();
            platform.setName("local");
            project.addPlatform(platform);
            project.addAgentType(new AutomateAgentType("fisher", ""));
            builder.getProperties().setProject(project, null);
            return builder;
        }

        [Fact]
        public void ProjectWithAgentTypesShowsItsTreeWithEnabledPopupActions()
        {
            var builder = OpenedBuilder();
            var root = (ABuilderProjectTreeNode)builder.getProperties().getTreeModel().getRoot();
            // Two children are expected at the root for this project of one platform and one agent
            // type.
            Assert.Equal(2, root.getChildCount());
            // ClassLiteral<T>.Value gives the Java class object for the action type, which is the
            // key the builder uses to look up its action instances.
            Assert.True(builder.getABuilderAction(ClassLiteral<AddFederationAction>.Value).isEnabled());
            Assert.True(builder.getABuilderAction(ClassLiteral<RemoveAgentTypeAction>.Value).isEnabled());
            Assert.True(builder.getABuilderAction(ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.architecture.automate.action.AddEIAgentAction>.Value).isEnabled());
        }

        // The EI-agent step's property table, the launcher's class path and environment tables,
        // the reactive launcher window's agent and property tables and the message pattern table.
        [Fact]
        public void TablesHaveAnEditorForEveryEditableColumn()
        {
            var models = new es.quatavan.welvinia.renvilor.gui.PropertiedButtonedTablePanelModel[] {
                new PropertyableEditorPanelModel(new EditorsFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()), new EIAgentGenerator(), null),
                new es.quatavan.welvinia.melbevan.abuilder.editor.ClassPathTableModel(),
                new es.quatavan.welvinia.melbevan.abuilder.editor.EnvironmentPropertiesTableModel(),
                new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveAgentsEditorPanelModel(),
                new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.ReactiveAgentPropertiesEditorPanelModel(new java.util.ArrayList()),
                new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.ReactiveMessagePatternEditorPanelModel(null) };
            // Only editable columns must supply an editor; a read-only column may return null and
            // is not checked.
            foreach (var model in models)
            {
                for (int column = 0; column < model.getColumnCount(); column++)
                {
                    if (model.isColumnEditable(column))
                    {
                        Assert.NotNull(model.getColumnEditor(column));
                    }
                }
            }
        }

        [Fact]
        public void ScreensAndWritersFindTheirBundles()
        {
            foreach (var type in new System.Type[] {
                typeof(es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor.AutomateTaskEditor),
                typeof(es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor.AutomateSceneEditor),
                typeof(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleMonToolGUI),
                typeof(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.MonitorEventTableFormatter) })
            {
                // Building the bundle is the whole check for these types: the test fails if the
                // constructor throws while looking up the type's bundle.
                new DoubleResourceBundle(type);
            }
            Assert.NotNull(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.getInstance().getImageIcon(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT));
            var generatorMessages = new DoubleResourceBundle(ClassLiteral<SimpleAgentBuilder>.Value);
            // Each key must resolve to non-empty text, so a key that is missing from the
            // generator's bundle fails here.
            foreach (var key in new[] { "NOT_READ_PROJECT", "NOT_GENERATED", "TOO_MUCH_PARAMETERS_MSG" })
            {
                Assert.NotEqual("", generatorMessages.getValue(key));
            }
            // Formatting a platform-start event must carry the platform's name into the text line.
            var line = new es.quatavan.welvinia.melbevan.ameli.monitors.formatters.TextFormatter().format(new es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent(1L, "local"));
            Assert.Contains("local", line);
        }

        [Fact]
        public void GeneratorTemplateWithWindowsLineEndsReadsToItsEnd()
        {
            var bundle = new DoubleResourceBundle(ClassLiteral<ProjectGenerator>.Value);
            // The BUILD_BAT template must come back non-empty through getResourceValue.
            var text = bundle.getResourceValue("BUILD_BAT");
            Assert.False(string.IsNullOrEmpty(text));
        }

        /// <summary>
        /// Collects info and error lines into one buffer, so the launcher test can check that
        /// something was reported without caring which of the two kinds it was.
        /// </summary>
        class Lines : java.lang.Object, ABuilderExperimentLauncherLogger
        {
            public readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
            public void info(string message) { text.AppendLine(message); }
            public void error(string message) { text.AppendLine(message); }
        }

        // The launcher editor's environment table without its "user.language" row: the launcher
        // still finds its bundle and reports that no experiment is set.
        [Fact]
        public void LauncherWithoutALanguageEntryReportsItsMessages()
        {
            var launcher = new AMELIABuilderExperimentLauncher(null, java.util.Locale.getDefault());
            // An empty TreeMap stands for an environment table with no rows at all, including no
            // "user.language" row.
            launcher.setEnvironmentProperties(new java.util.TreeMap());
            var lines = new Lines();
            // With no experiment set the launch must fail, yet a message must still reach the
            // logger.
            Assert.False(launcher.launchExperiment(lines));
            Assert.NotEqual("", lines.text.ToString().Trim());
        }

        // A mean that is not a number leaves the mean as it was and still commits the deviation.
        [Fact]
        public void NormalGeneratorEditorCommitsTheDeviationPastAWrongMean()
        {
            // The test expects 5.0 to be the mean that survives the failed edit, and 2.5 to
            // replace the deviation.
            var generator = new NormalNumericValueGenerator(1.0, 5.0);
            var editor = new es.quatavan.welvinia.melbevan.abuilder.editor.NormalValueGeneratorEditor(new AgentBuilder(false, false), generator);
            ((javax.swing.JTextField)editor.getComponent(1)).setText("five");
            ((javax.swing.JTextField)editor.getComponent(3)).setText("2.5");
            // stopEditing still reports success even though the mean field holds text that is not
            // a number.
            Assert.True(editor.stopEditing());
            Assert.Equal(5.0, generator.getMeanValue());
            Assert.Equal(2.5, generator.getDeviationValue());
        }

        // A licence header with '$' goes into the generated class as it stands.
        [Fact]
        public void GeneratedClassKeepsALicenceHeaderWithDollars()
        {
            // A null directory makes Java create the file in its default temporary directory.
            var header = java.io.File.createTempFile("header", ".txt", null);
            try
            {
                System.IO.File.WriteAllText(header.getPath(), "// $Id: Constants.java $");
                var project = new ProjectGenerator();
                project.setLicenseHeaderPath(header.getPath());
                var generator = new ConstantClassGenerator();
                generator.setProject(project);
                generator.setClassName("Constants");
                var buffer = new java.lang.StringBuffer();
                // Reflection is used because generateClassHeader is a non-public instance method;
                // it writes into the buffer and returns whether it succeeded.
                var generateClassHeader = typeof(ClassGenerator).GetMethod("generateClassHeader", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                Assert.True((bool)generateClassHeader.Invoke(generator, new object[] { buffer }));
                // The '$' characters must appear unchanged, so text taken from the licence file
                // must be copied as it stands and not treated as a replacement pattern.
                Assert.Contains("// $Id: Constants.java $", buffer.toString());
            }
            finally
            {
                // Deleting in finally removes the temporary file even when an assertion above
                // fails.
                header.delete();
            }
        }
    }
}
