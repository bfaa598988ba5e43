/*
 * Runs the launcher executable from the test output as a separate process, through mono when the
 * tests run on Mono, and checks its dummy and ameli commands end to end over TCP. Start redirects
 * stdout and stderr into one shared StringBuilder, locking it on each append. WaitFor polls that
 * buffer for an expected text, then kills the process and returns everything captured. FreePort
 * gives each test an unused loopback port, so the server and the launched process agree on it. The
 * first test runs the dummy console against an in-process DummyAgentServer. The second rewrites
 * the sample platform XML onto the free port and talks to the launched agent server directly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using es.quatavan.welvinia.melbevan;
using es.quatavan.welvinia.melbevan.ameli.dummy;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    /// <summary>
    /// The program's start (MainLauncher, the 002 exe) run as its README commands run it.
    /// </summary>
    public class MainLauncherTests
    {
        // The test output folder (the runner may load the assemblies from a shadow copy).
        private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The launcher is the assembly holding MainLauncher, found by file name in the output
        /// folder rather than at its loaded location.
        /// </summary>
        private static readonly string Exe = Path.Combine(Dir, Path.GetFileName(typeof(MainLauncher).Assembly.Location));
        private static readonly string Samples = Path.Combine(Dir, "resources", "samples");

        /// <summary>
        /// Binding port 0 lets the OS choose a free port; the listener is stopped at once so the
        /// chosen port can be bound again by the server.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static Process Start(string arguments, StringBuilder output)
        {
            // Under Mono the exe is run by the mono command, with the quoted exe path as its first
            // argument; elsewhere the exe starts directly.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var psi = new ProcessStartInfo(mono ? "mono" : Exe, (mono ? "\"" + Exe + "\" " : "") + arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Dir
            };
            var p = new Process { StartInfo = psi };
            // Both handlers append to the same buffer under a lock, since they run on different
            // threads; null data marks the end of a stream and is skipped.
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.Start();
            // Asynchronous reading has to begin after Start; without these calls the handlers
            // never fire.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private static string WaitFor(Process p, StringBuilder output, string text, int seconds)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            // The wait ends when the text appears, the deadline passes or the process exits by
            // itself.
            while (DateTime.UtcNow < until && !p.HasExited)
            {
                lock (output) if (output.ToString().Contains(text)) break;
                Thread.Sleep(200);
            }
            // The process is killed whether or not the text was found; an
            // InvalidOperationException from a process that exited in between is ignored.
            try { if (!p.HasExited) p.Kill(); } catch (InvalidOperationException) { }
            // Waits up to 5 s so the last output lines reach the buffer before it is read.
            p.WaitForExit(5000);
            lock (output) return output.ToString();
        }

        /// <summary>
        /// CallerFilePath fills source with this test file's path at compile time, so the sample is
        /// located in the source tree, two folders up from the file.
        /// </summary>
        private static string SampleActions([System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            // The sample ships in the source tree: es.quatavan.welvinia.melbevan/samples beside tests/.
            return Path.Combine(Path.GetDirectoryName(source), "..", "..", "es.quatavan.welvinia.melbevan", "samples", "DummyActions.xml");
        }

        [Fact]
        public void DummyConsoleRunsTheSampleActionsAgainstTheAgentServerAndPrintsTheEvents()
        {
            int port = FreePort();
            var server = new DummyAgentServer();
            // The port is the server's only configuration argument.
            Assert.True(server.configure(new[] { port.ToString() }));
            server.start();
            try
            {
                var output = new StringBuilder();
                var dummy = Start("dummy -log4j \"" + Path.Combine(Samples, "log4j.properties") + "\" -host=localhost -port=" + port
                    + " -name=dummy1 \"-actions=" + SampleActions() + "\"", output);
                // Waits up to 60 s for a line naming the institution entry event, the last of the
                // three steps checked.
                string text = WaitFor(dummy, output, "AgentEInstitution", 60);
                // Without a platform profile the server answers each action with its failed event.
                Assert.Matches(new Regex(@"dummy1 <- \(Enter(ed)?AgentPlatform(Failed)?Event"), text);
                Assert.Matches(new Regex(@"dummy1 <- \(Enter(ed)?AgentFederation(Failed)?Event"), text);
                Assert.Matches(new Regex(@"dummy1 <- \(Enter(ed)?AgentEInstitution(Failed)?Event"), text);
            }
            finally
            {
                // The in-process server is stopped even when the launch or an assert fails.
                server.stop();
            }
        }

        [Fact]
        public void AmeliStartsTheSamplePlatformAndItsDummyAgentServerAnswers()
        {
            int port = FreePort();
            var temp = Path.Combine(Path.GetTempPath(), "mainlauncher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            File.Copy(Path.Combine(Samples, "Uruk.xml"), Path.Combine(temp, "Uruk.xml"));
            // The sample platform with a free agent port and without the monitor writer (tcp 2435).
            var platform = Regex.Replace(File.ReadAllText(Path.Combine(Samples, "UrukPlatform.xml")), "<arg>4343</arg>", "<arg>" + port + "</arg>");
            // Singleline lets .*? span lines inside the service element, and the lazy match stops
            // at its first closing tag.
            platform = Regex.Replace(platform, @"<service class=""[^""]*WriterPlatformMonitor"">.*?</service>", "", RegexOptions.Singleline);
            File.WriteAllText(Path.Combine(temp, "UrukPlatform.xml"), platform);
            var output = new StringBuilder();
            // The platform file is the temp copy, so its Uruk.xml resolves to the copy beside it.
            var runtime = Start("ameli -log4j \"" + Path.Combine(Samples, "log4j.properties") + "\" \"" + Path.Combine(temp, "UrukPlatform.xml") + "\" -event", output);
            try
            {
                TcpClient client = null;
                var until = DateTime.UtcNow.AddSeconds(60);
                // Retries the connection every 250 ms until the server listens; the assert fails,
                // printing the captured output, once 60 s pass or the process exits.
                while (client == null)
                {
                    try { client = new TcpClient("127.0.0.1", port); }
                    catch (SocketException)
                    {
                        Assert.True(DateTime.UtcNow < until && !runtime.HasExited, "No answer on port " + port + ":\n" + output);
                        Thread.Sleep(250);
                    }
                }
                using (client)
                {
                    var stream = client.GetStream();
                    // A 30 s read timeout keeps the test from hanging when no reply comes.
                    stream.ReadTimeout = 30000;
                    var request = Encoding.ASCII.GetBytes("<EnterAgentPlatformEvent><agent>probe</agent><platform>UrukPlatform</platform><timeStamp>0</timeStamp></EnterAgentPlatformEvent>\u0017");
                    stream.Write(request, 0, request.Length);
                    var reply = new StringBuilder();
                    int b;
                    // Reads byte by byte until end of stream or byte 23, casting each byte to a
                    // char, which suits ASCII replies.
                    while ((b = stream.ReadByte()) >= 0 && b != 23)
                    {
                        reply.Append((char) b);
                    }
                    Assert.StartsWith("<EnteredAgentPlatformEvent>", reply.ToString().Trim());
                }
            }
            finally
            {
                // The launched runtime keeps serving until killed, so it is stopped here whatever
                // the outcome.
                try { if (!runtime.HasExited) runtime.Kill(); } catch (InvalidOperationException) { }
            }
        }
    }
}
