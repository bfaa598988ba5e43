/*
 * Checks the monitoring side of the runtime: a published event reaches an institution monitor's
 * listener, a timed MonitorEventPlayer replays a queue, an interrupted FileWriterListener stops
 * waiting, the tree popup menu fills a chart series, and a SocketEventSender serves TCP clients in
 * turn. Listener records events under a lock and pulses, so tests wait on Received instead of
 * sleeping. Each wait is bounded at about 5 s, so a broken component fails a test rather than
 * hanging it.
 */
using System.Collections.Generic;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    public class MonitorManagerTests
    {
        // Delivers each published event at once to the subscribers of a class it is an instance of.
        sealed class Publisher : EInstitutionEventService
        {
            readonly List<KeyValuePair<java.lang.Class, EInstitutionEventSubscriber>> subscriptions = new List<KeyValuePair<java.lang.Class, EInstitutionEventSubscriber>>();
            /// <summary>
            /// Delivery is synchronous on the publishing thread. The ToArray copy lets a subscriber
            /// change subscriptions from inside inform, and isInstance lets a subscription to a
            /// supertype receive subclass events.
            /// </summary>
            public void publish(EInstitutionEvent e) { foreach (var s in subscriptions.ToArray()) if (s.Key.isInstance(e)) s.Value.inform(e); }
            public bool subscribe(java.lang.Class c, EInstitutionEventSubscriber s) { subscriptions.Add(new KeyValuePair<java.lang.Class, EInstitutionEventSubscriber>(c, s)); return true; }
            public bool subscribe(java.lang.Class c, EInstitutionEventFilter f, EInstitutionEventSubscriber s) => subscribe(c, s);
            public bool unsubscribe(java.lang.Class c, EInstitutionEventFilter f, EInstitutionEventSubscriber s) => unsubscribe(c, s);
            public bool unsubscribe(java.lang.Class c, EInstitutionEventSubscriber s) => subscriptions.RemoveAll(p => p.Value == s && p.Key.equals(c)) > 0;
            public bool unsubscribe(EInstitutionEventSubscriber s) => subscriptions.RemoveAll(p => p.Value == s) > 0;
        }

        sealed class Listener : MonitorEventListener
        {
            public readonly List<MonitorEvent> Received = new List<MonitorEvent>();
            /// <summary>
            /// Adding and pulsing under the same lock the test waits on means no arrival can fall
            /// between its count check and its Wait.
            /// </summary>
            public void received(MonitorEvent me) { lock (Received) { Received.Add(me); Monitor.PulseAll(Received); } }
        }

        [Fact]
        public void ChangedAgentPropertyReachesTheInstitutionMonitor()
        {
            var publisher = new Publisher();
            var listener = new Listener();
            var manager = new es.quatavan.welvinia.melbevan.ameli.onevents.MonitorManager(publisher);
            // The published event names no institution, so the "fishing" later read from
            // getEInstitution has to come from this monitor.
            manager.add(new DefaultEInstitutionMonitor("fishing", listener, "platform", "federation"));
            manager.startInformer();
            manager.activeMonitorManager();
            try
            {
                publisher.publish(new DefaultChangedAgentPropertyEvent(new AgentAttribute("bob", "FisherMan"), "money", new java.lang.Integer(5), 7L));
                lock (listener.Received)
                {
                    // The count is checked before each wait because the event may already be
                    // there. Wait returns false after 5 s, which ends the loop so the assertions
                    // fail instead of hanging.
                    while (listener.Received.Count == 0 && Monitor.Wait(listener.Received, 5000)) { }
                }
                var changed = Assert.IsType<ChangedAgentPropertyValueEvent>(Assert.Single(listener.Received));
                Assert.Equal("bob", changed.getAgent());
                Assert.Equal("FisherMan", changed.getRole());
                Assert.Equal("money", changed.getPropertyName());
                Assert.Equal("fishing", changed.getEInstitution());
                Assert.Equal(7L, changed.getTimeStamp());
            }
            finally
            {
                manager.shutDown();
            }
        }

        /// <summary>
        /// Each call makes a new scene-entry event, all with timestamp 12; only the agent name
        /// tells them apart.
        /// </summary>
        static MonitorEvent Entered(string agent) =>
            new EnteredSceneEvent(12L, "platform", "federation", "fishing", null, agent, null, null, "Buyer");

        [Fact]
        public void ReplaySpeedChangedWhileAnEventWaitsDeliversEachEventOnceInOrder()
        {
            var listener = new Listener();
            var queue = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventQueue();
            var events = new[] { Entered("a0"), Entered("a1"), Entered("a2") };
            foreach (var e in events) queue.put(e);
            var player = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventPlayer(listener, queue);
            player.setOperationMode(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventPlayer.PLAY_EVENTS_TIMER);
            // 500 ms is long enough that the 100 ms sleep below falls while the first event is
            // still held.
            player.setPlayerDelay(500L);
            player.play();
            try
            {
                // The player now holds the first event for 500 ms; the user speeds the replay up.
                Thread.Sleep(100);
                // Changing the multiplier during that hold is the case under test; the three
                // events must still arrive each once, in queue order.
                player.setTimeMultiplier(0.1f);
                lock (listener.Received)
                {
                    while (listener.Received.Count < events.Length && Monitor.Wait(listener.Received, 5000)) { }
                }
                // Waiting past the original 500 ms after the wait gives a late duplicate from the
                // first schedule time to show up before the comparison.
                Thread.Sleep(600);
            }
            finally
            {
                player.pause();
            }
            Assert.Equal(events, listener.Received);
        }

        /// <summary>
        /// Hands one event to a listener and sets Done in finally, so Done signals whether received
        /// returned or threw.
        /// </summary>
        sealed class Receive : java.lang.Runnable
        {
            readonly MonitorEventListener listener; public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public Receive(MonitorEventListener listener) { this.listener = listener; }
            public void run() { try { listener.received(Entered("bob")); } finally { Done.Set(); } }
        }

        [Fact]
        public void FileWriterWaitingForAFolderThatIsMissingStopsWhenInterrupted()
        {
            // The GUID-named folder is never created, so the writer has no place to open its file.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "missing-" + System.Guid.NewGuid().ToString("N"), "events.log");
            var receive = new Receive(new es.quatavan.welvinia.melbevan.ameli.monitors.writers.FileWriterListener(null, file));
            var thread = new java.lang.Thread(receive);
            thread.setDaemon(true);
            thread.start();
            Thread.Sleep(300);
            thread.interrupt();
            // Done being set within 5 s shows that received gave up after the interrupt.
            Assert.True(receive.Done.Wait(5000));
        }

        // The monitor window as charting sees it: the events of the clicked property are given.
        sealed class PropertyEventsView : es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleMonToolGUI
        {
            readonly java.util.List events;
            public PropertyEventsView(java.util.List events) { this.events = events; }
            /// <summary>
            /// Returns the given list for any tree path, so the menu gets these events whatever
            /// node it asks about.
            /// </summary>
            public override java.util.List getPropertyMonitorEventsFor(javax.swing.tree.TreePath path) => events;
        }

        [Fact]
        public void AppendedChartPropertyTakesThePreviousValues()
        {
            var events = new java.util.ArrayList();
            events.add(new ChangedAgentPropertyValueEvent(3L, "platform", "federation", "fishing", "bob", "FisherMan", "money", new java.lang.Integer(5)));
            events.add(new ChangedAgentPropertyValueEvent(8L, "platform", "federation", "fishing", "bob", "FisherMan", "money", new java.lang.Integer(9)));
            var view = new PropertyEventsView(events);
            var controller = new es.quatavan.welvinia.melbevan.common.chart.ChartController();
            var menu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorTreePopupMenu(new javax.swing.JTree(new javax.swing.tree.DefaultTreeModel(new javax.swing.tree.DefaultMutableTreeNode("root"))), controller, view);
            var series = (es.quatavan.welvinia.melbevan.common.chart.ChartPropertySeries)controller.addChartProperty("bob.FisherMan.money");

            menu.addPropertyPreviousValues(series, new javax.swing.tree.TreePath("root"));

            var xy = series.getXYSeries();
            // The second point is (8, 9): a timestamp becomes x and the property value becomes y.
            // Two items mean both earlier events were copied.
            Assert.Equal(2, xy.getItemCount());
            Assert.Equal(8.0, xy.getX(1).doubleValue());
            Assert.Equal(9.0, xy.getY(1).doubleValue());
        }

        sealed class Sender : es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SocketEventSender
        {
            public Sender(int port) : base(port) { }
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port; stopping the probe frees the
            // number for the sender to bind.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Sends events until the client has something to read, for at most about 5 s.
        static bool Hears(Sender sender, System.Net.Sockets.TcpClient client)
        {
            // 50 rounds of 100 ms make the 5 s bound. Sending each round means a client accepted
            // after some sends still gets a later event.
            for (int i = 0; i < 50; i++)
            {
                sender.received(Entered("e" + i));
                Thread.Sleep(100);
                if (client.Available > 0) return true;
            }
            return false;
        }

        [Fact]
        public void SocketSenderServesTheNextClientAfterOneLeaves()
        {
            int port = FreePort();
            var sender = new Sender(port);
            sender.active();
            try
            {
                // Disposing the first client closes it before the second connects, so the sender
                // must notice the departure to serve the next one.
                using (var first = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                {
                    Assert.True(Hears(sender, first));
                }
                using (var second = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                {
                    Assert.True(Hears(sender, second));
                }
            }
            finally
            {
                sender.inactive();
            }
        }

        [Fact]
        public void StoppedSocketSenderClosesTheClientItServes()
        {
            int port = FreePort();
            var sender = new Sender(port);
            sender.active();
            using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", port))
            {
                Assert.True(Hears(sender, client));
                sender.inactive();
                var stream = client.GetStream();
                // With a 5 s read timeout, a sender that never closes makes Read throw, and the
                // test fails rather than blocks.
                stream.ReadTimeout = 5000;
                var buffer = new byte[4096];
                // Drains events still buffered; Read returning 0 means the sender closed the
                // connection, which is what lets the test end.
                while (stream.Read(buffer, 0, buffer.Length) > 0) { }
            }
        }
    }
}
