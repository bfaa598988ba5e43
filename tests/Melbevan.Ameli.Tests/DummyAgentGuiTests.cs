/*
 * Tests the dummy agent. The first test starts a platform from a generated platform.xml that runs
 * the dummy agent server on a free loopback port. It connects a dummy agent with -gui to that
 * server and polls the window's event table until the institution entry event appears. It then
 * checks that the status tree's first child is the platform, playing, and rendered with its name
 * and enabled. The second test drives an AgentListener directly to check that a scene exit
 * reported after the institution exit adds no event.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.dummy;
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    /// <summary>
    /// The dummy agent with -gui (its window, headless) against the runtime's dummy agent server.
    /// </summary>
    public class DummyAgentGuiTests
    {
        /// <summary>
        /// Binding to port 0 lets the operating system choose an unused loopback port; the listener
        /// is stopped at once so the server can bind the same port.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint) listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// CallerFilePath gives this source file's path at the call site, so the actions file is
        /// found relative to the source tree: two directories up, then into the samples folder.
        /// </summary>
        private static string SampleActions([System.Runtime.CompilerServices.CallerFilePath] string source = "")
        {
            return Path.Combine(Path.GetDirectoryName(source), "..", "..", "es.quatavan.welvinia.melbevan", "samples", "DummyActions.xml");
        }

        /// <summary>
        /// Looks for the event name in column 1 of each row; Equals is called on the string, so a
        /// null cell is just a mismatch.
        /// </summary>
        private static bool HasRow(javax.swing.table.TableModel rows, string eventName)
        {
            for (int i = 0; i < rows.getRowCount(); i++)
            {
                if (eventName.Equals(rows.getValueAt(i, 1))) return true;
            }
            return false;
        }

        [Fact]
        public void DummyAgentWithGuiShowsTheServersEventsInItsEventLogAndStatusTree()
        {
            int port = FreePort();
            // A fresh directory per run keeps the copied specification and the generated
            // platform.xml apart from other runs.
            var dir = Path.Combine(Path.GetTempPath(), "dummygui-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "resources", "samples", "Uruk.xml"), Path.Combine(dir, "Uruk.xml"));
            // The platform file declares the DummyAgentServer service with the free port as its
            // argument, and a federation holding the Uruk institution whose specification is the
            // copied Uruk.xml beside it.
            File.WriteAllText(Path.Combine(dir, "platform.xml"),
                "<platform name=\"UrukPlatform\"><service class=\"es.quatavan.welvinia.melbevan.ameli.dummy.DummyAgentServer\"><arg>" + port + "</arg></service>"
                + "<federation name=\"UrukFederation\"><eInstitution name=\"Uruk\"><specification>Uruk.xml</specification></eInstitution></federation></platform>");
            var props = new PlatformProperties();
            Assert.True(props.load(Path.Combine(dir, "platform.xml")));
            var platform = new EventConfigurator().build(props);
            Assert.True(platform.start());
            var dummy = new DummyAgent();
            try
            {
                // configure must succeed before start; -host and -port point at the server started
                // above and -actions at the sample action file.
                Assert.True(dummy.configure(new[] { "-gui", "-name=dummy1", "-host=localhost", "-port=" + port, "-actions=" + SampleActions() }));
                dummy.start();

                var view = Assert.IsType<DummyAgentController>(dummy.getEventController()).getView();
                Assert.True(view.getFrame().isVisible());
                var rows = view.getEventView().getTable().getModel();
                // Events arrive asynchronously, so the table is polled up to 200 times at 50 ms,
                // about 10 seconds, until the institution entry row appears; the three asserts
                // below run whatever the loop ended on.
                for (int i = 0; i < 200 && !HasRow(rows, "EnteredAgentEInstitutionEvent"); i++)
                    Thread.Sleep(50);
                Assert.True(HasRow(rows, "EnteredAgentPlatformEvent"));
                Assert.True(HasRow(rows, "EnteredAgentFederationEvent"));
                Assert.True(HasRow(rows, "EnteredAgentEInstitutionEvent"));

                // The status tree: the agent, then its platform, which it now plays in.
                var tree = view.getTreeView().getTree();
                // Child 0 of the root is taken as the platform node; the renderer is called for
                // row 1 with no selection, expansion or focus, and its label must show the
                // platform name and be enabled.
                object platformNode = tree.getModel().getChild(tree.getModel().getRoot(), 0);
                Assert.True(((PlatformStatus) platformNode).isPlaying());
                var label = (javax.swing.JLabel) view.getTreeView().getTreeCellRendererComponent(tree, platformNode, false, false, false, 1, false);
                Assert.Equal("UrukPlatform", label.getText());
                Assert.True(label.isEnabled());
            }
            finally
            {
                // Stopping in finally shuts down both the agent and the platform even after a
                // failed assertion.
                dummy.stop();
                platform.stop();
            }
        }

        /// <summary>
        /// Records every event passed to inform, in arrival order; adjusted action events are
        /// dropped.
        /// </summary>
        sealed class Events : EventController
        {
            public readonly System.Collections.Generic.List<es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent> Received = new System.Collections.Generic.List<es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent>();
            public void informAdjusted(es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent e) { }
            public void inform(es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent e) { Received.Add(e); }
        }

        [Fact]
        public void SceneNotificationArrivingAfterTheAgentLeftTheInstitutionIsIgnored()
        {
            var events = new Events();
            var dummy = new DummyAgent();
            dummy.setEventController(events);
            // The listener gets a scheduler built over the dummy and an institution status named
            // Uruk with a null second argument.
            var listener = new AgentListener(new ActionScheduler(dummy), new EInstitutionStatus("Uruk", null));

            // The institution exit comes first and the scene exit after it, so exactly one event
            // may be recorded, the institution exit event.
            listener.exitedEInstitution();
            listener.exitedScene(new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(3L, "auction", "Auction", null));

            Assert.IsType<es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent>(Assert.Single(events.Received));
        }
    }
}
