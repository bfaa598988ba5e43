/*
 * Runs the program's tools the way a command line would. Most tests start the built executable
 * under mono with a class name and its arguments, then check the exit code and the combined
 * standard output and error. The options test calls the launcher's main in this process instead,
 * so the system properties it sets remain visible to later code in the same run. Two tests build a
 * two-fisherman experiment and run it as a child process through its launcher. A polling logger
 * waits for a given line, and stopExperiment in a finally block ends the child even when an
 * assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using Xunit;

namespace Melbevan.Renvilor.Tests
{
    // 002's starts run through MainLauncher by class name (as "java <class> args" runs them), and
    // abuilder's experiments run as child processes of this program.
    public class LauncherMainTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string Exe = Path.Combine(Dir, "es.quatavan.welvinia.melbevan.exe");
        /// <summary>
        /// Uruk is the sample shipped under resources/samples, which the child processes read by
        /// absolute path.
        /// </summary>
        static readonly string Uruk = Path.Combine(Dir, "resources", "samples", "Uruk.xml");

        /// <summary>
        /// Returns the child's exit code and puts its standard output, followed by its standard
        /// error, into output.
        /// </summary>
        static int Run(string workDir, out string output, params string[] args)
        {
            var arguments = new StringBuilder("\"" + Exe + "\"");
            // Each argument is wrapped in quotes, so paths containing spaces reach the program as
            // single arguments.
            foreach (var a in args) arguments.Append(" \"").Append(a).Append('"');
            // The executable is run through mono, so mono must be on the PATH of the test machine.
            var psi = new ProcessStartInfo("mono", arguments.ToString())
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = workDir
            };
            using (var p = Process.Start(psi))
            {
                // Standard error is drained asynchronously while standard output is read to its
                // end. Reading one stream fully before touching the other could stall the child
                // once the unread pipe's buffer fills.
                var err = p.StandardError.ReadToEndAsync();
                output = p.StandardOutput.ReadToEnd() + err.Result;
                // ExitCode can only be read after the process has exited, hence the wait.
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        static string TempDir()
        {
            // Each call makes a new empty folder, used as the child's working directory for tools
            // that write there.
            var dir = Path.Combine(Path.GetTempPath(), "i20-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Theory]
        [InlineData("es.quatavan.welvinia.melbevan.ameli.onp2p.packager.AgentResourcePackager", "<agentResourceInfo>")]
        [InlineData("es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder", "Usage: SimpleAgentBuilder")]
        public void AClassNamedFirstRunsItsMain(string className, string printed)
        {
            // The class name is the first argument, as in "java <class>". Exit code 0 together
            // with the expected text shows that the class's main ran.
            Assert.Equal(0, Run(Dir, out var output, className));
            Assert.Contains(printed, output);
        }

        // As java takes them before the class (an experiment's child gets the launcher editor's
        // properties and class path so): -Dkey=value, -Dkey (empty value) and -cp.
        [Fact]
        public void OptionsBeforeTheClassSetItsSystemProperties()
        {
            // Appending extra.jar makes the class path differ from its current value, so the
            // assertion proves -cp replaced it.
            var classPath = java.lang.System.getProperty("java.class.path") + Path.PathSeparator + Path.Combine(Dir, "extra.jar");
            // This runs in this test process, not in a child, so the properties set here stay set
            // after the test.
            es.quatavan.welvinia.melbevan.MainLauncher.main(new[] { "-Di31.greeting=from the editor", "-Di31.flag", "-cp", classPath,
                "es.quatavan.welvinia.melbevan.abuilder.generators.performance.SimpleAgentBuilder" });
            Assert.Equal("from the editor", java.lang.System.getProperty("i31.greeting"));
            // "-Di31.flag" has no "=value", and the property is read back as an empty string, not
            // null.
            Assert.Equal("", java.lang.System.getProperty("i31.flag"));
            Assert.Equal(classPath, java.lang.System.getProperty("java.class.path"));
        }

        [Fact]
        public void AnUnknownClassIsRefused()
        {
            // An unknown class name makes the launcher exit with 1 and name the class in its
            // message.
            Assert.Equal(1, Run(Dir, out var output, "es.quatavan.welvinia.NoSuchProgram"));
            Assert.Contains("Unknown tool 'es.quatavan.welvinia.NoSuchProgram'", output);
        }

        [Fact]
        public void ConverterWritesTheSpecificationAndListsWrongArguments()
        {
            var dir = TempDir();
            try
            {
                var converted = Path.Combine(dir, "Uruk23.xml");
                // Input and output paths are given, and success shows as exit code 0 and a file in
                // the current root element form.
                Assert.Equal(0, Run(dir, out _, "es.quatavan.welvinia.melbevan.common.formatters.XMLVersionConverter", Uruk, converted));
                Assert.Contains("<ElectronicInstitution id=\"Uruk\"", File.ReadAllText(converted));

                Assert.NotEqual(0, Run(dir, out var output, "es.quatavan.welvinia.melbevan.common.formatters.XMLVersionConverter", Uruk));
                // With only one argument, the converter fails and echoes the arguments it received
                // in brackets.
                Assert.Contains("given [" + Uruk + "]", output);
            }
            finally { Directory.Delete(dir, true); }
        }

        // The sample scene's receiver is the constant "all": it is written as any agent ("_").
        [Fact]
        public void LccExportWritesTheSceneWithAConstantReceiver()
        {
            var dir = TempDir();
            try
            {
                // The tool writes <scene type name>.lcc into its working directory, which is why
                // it runs inside a fresh temp folder.
                Assert.Equal(0, Run(dir, out _, "es.quatavan.welvinia.melbevan.extras.lcc.SceneTypeToTransition", Uruk));
                var lcc = File.ReadAllText(Path.Combine(dir, "InitRolesProtocol.lcc"));
                Assert.Contains("inform(hello([TEXT])) => a( all(START, []) , _)", lcc);
                Assert.Contains("a( all(START, []) , _ )", lcc);
            }
            finally { Directory.Delete(dir, true); }
        }

        /// <summary>
        /// Collects every info and error line from the launcher, which may arrive on other threads,
        /// so each access takes a lock on the buffer.
        /// </summary>
        class Lines : java.lang.Object, ABuilderExperimentLauncherLogger
        {
            readonly StringBuilder text = new StringBuilder();
            public void info(string message) { lock (text) text.AppendLine(message); }
            public void error(string message) { lock (text) text.AppendLine(message); }

            public string WaitFor(string line)
            {
                // Checks every 200 ms up to 150 times, about 30 seconds, then returns the log
                // whether or not the line came. A missing line therefore fails in the caller's
                // Contains with the whole log shown.
                for (int i = 0; i < 150; i++)
                {
                    lock (text) if (text.ToString().Contains(line)) break;
                    Thread.Sleep(200);
                }
                lock (text) return text.ToString();
            }
        }

        // A project of two fishermen agents (an automate agent type with its EI agent) on the
        // sample institution, its platform writing the monitor events to the console.
        static ABuilderExperiment FishermenExperiment()
        {
            // The platform runs a monitor writer service with "-xml", which prints institution
            // events as XML to the console. These are the lines the experiment tests look for.
            var platform = new PlatformProperties("UrukPlatform");
            platform.add(new ServiceProperties("es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterPlatformMonitor", new[] { "-xml" }));
            var federation = new FederationProperties(platform);
            federation.setName("UrukFederation");
            platform.add(federation);
            var ei = new EInstitutionProperties("Uruk");
            ei.setSpecification(Uruk);
            federation.add(ei);
            var type = new AutomateAgentType("fisher", "a fisherman");
            type.setEInstitutionProperties(ei);
            var project = type.getProjectGenerator();
            var task = new TaskGenerator(project, "FishTask", "uruk");
            project.getTasks().add(task);
            // The agent plays FisherMan in the institution and runs FishTask.
            project.getAgents().add(new EIAgentGenerator(project, "Fisher", "uruk", "FisherMan", task, false, new java.util.ArrayList()));
            var generator = new AgentPopulationGenerator(type);
            // A constant two gives the agents fisher0 and fisher1 that the assertions expect.
            generator.setAgentNumber(new ConstantNumericValueGenerator(2));
            var experiment = new ABuilderExperiment("first", "two fishermen");
            experiment.addGenerator(generator);
            return experiment;
        }

        [Fact]
        public void AmeliExperimentRunsAsAChildWhoseAgentsEnterTheInstitution()
        {
            var launcher = new AMELIABuilderExperimentLauncher(FishermenExperiment(), java.util.Locale.getDefault());
            var log = new Lines();
            try
            {
                // launchExperiment only reports that the child started. Entry into the institution
                // shows up later in the log, so the test waits for the second agent's entry event.
                Assert.True(launcher.launchExperiment(log));
                var output = log.WaitFor("<agent>fisher1</agent><eInstitution>Uruk</eInstitution>");
                Assert.Contains("Launched agent: fisher {AgentName=fisher0}", output);
                Assert.Contains("<EnteredAgentEInstitutionEvent><agent>fisher0</agent><eInstitution>Uruk</eInstitution>", output);
                Assert.Contains("<EnteredAgentEInstitutionEvent><agent>fisher1</agent><eInstitution>Uruk</eInstitution>", output);
            }
            finally { launcher.stopExperiment(log); }
        }

        [Fact]
        public void OmsExperimentRunsAsAChildAndStartsThePlayer()
        {
            var dir = TempDir();
            try
            {
                var platformFile = Path.Combine(dir, "OMSPlatform.xml");
                // The platform file points at the sample specification by absolute path, and the
                // experiment configuration refers to the platform file.
                File.WriteAllText(platformFile, "<platform name=\"UrukPlatform\"><federation name=\"UrukFederation\"><eInstitution name=\"Uruk\">"
                    + "<specification>" + Uruk + "</specification></eInstitution></federation></platform>");
                var configuration = Path.Combine(dir, "OMSExperiment.xml");
                File.WriteAllText(configuration, "<OMSExperiment><timer><stepLength>1000</stepLength></timer><propertiesMapper/>"
                    + "<mas><ameliMAS><configuration>" + platformFile + "</configuration></ameliMAS></mas></OMSExperiment>");
                var launcher = new OMSABuilderExperimentLauncher(FishermenExperiment(), java.util.Locale.getDefault());
                launcher.setOMSConfiguration(new java.io.File(configuration));
                var log = new Lines();
                try
                {
                    Assert.True(launcher.launchExperiment(log));
                    // Waiting for this line ensures the child has started before its earlier
                    // output is checked.
                    var output = log.WaitFor("Launched experiment in process");
                    Assert.Contains("Added experiment launcher: UrukPlatform UrukFederation Uruk", output);
                    Assert.Contains("Started oms: es.quatavan.welvinia.melbevan.oms.OMSPlayer", output);
                }
                finally { launcher.stopExperiment(log); }
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
