/*
 * Checks that NormListenerFirewall.propertyValueChanged completes when the property it must block
 * is held by another change and is released just after the firewall's first blocking attempt
 * fails. Manager installs World and StructureEnvironment, which both start with "open" blocked. On
 * their first failed blockProperty, they release it on another thread and notifyAll on the
 * manager's waitBlockEvents object. Each change runs on a thread joined for at most 5 s, so a
 * firewall still waiting fails the test instead of hanging it.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using Xunit;

namespace Melbevan.Ameli.Tests
{
    // Property changes the norm engine asks for, passed through the institution's firewall while
    // another change holds the property.
    public class NormFirewallTests
    {
        static readonly ConversationAttribute Structure = new ConversationAttribute(-1, "UrukPS", "UrukPS");

        sealed class Manager : es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionManager
        {
            public Manager() : base(null, null)
            {
                // Both environments get the manager's waitBlockEvents, so the notifyAll sent on
                // release reaches whoever waits on that object.
                eInstitutionEnvironment = new World(waitBlockEvents);
                psEnvironments.put(Structure, new StructureEnvironment(this, waitBlockEvents));
            }
            public PropertyableEnvironment World() => eInstitutionEnvironment;
        }

        // The other change releases the held property and wakes the waiters, as the manager does,
        // just after the firewall's first attempt to block it has failed.
        static void ReleasedMeanwhile(PropertyableEnvironment environment, string name, object waitBlockEvents)
        {
            new System.Threading.Thread(() =>
            {
                environment.unblockProperty(name, null);
                // Notifying as Java's notifyAll does requires holding the object's monitor, hence
                // the lock.
                lock (waitBlockEvents) java.lang.Object.instancehelper_notifyAll(waitBlockEvents);
            }) { IsBackground = true }.Start();
            // The sleep lets the release and its notify finish before blockProperty returns null,
            // so the notify happens before the firewall can start waiting. The firewall has to see
            // that the property is free again rather than wait for a notify already sent.
            System.Threading.Thread.Sleep(300);
        }

        sealed class World : PropertyableEnvironment
        {
            readonly object waitBlockEvents; bool released;
            public World(object waitBlockEvents)
            {
                this.waitBlockEvents = waitBlockEvents;
                properties = new java.util.ArrayList();
                properties.add(new PropertyImpl("open"));
                // Calls base directly so the override's release logic does not run during
                // construction; "open" starts out held.
                base.blockProperty("open");
            }
            protected override void informChangedProperty(Property p) { }
            public override Property blockProperty(string name)
            {
                Property blocked = base.blockProperty(name);
                // released makes only the first failed attempt start a release; later failures
                // just return null.
                if (blocked == null && !released) { released = true; ReleasedMeanwhile(this, name, waitBlockEvents); }
                return blocked;
            }
        }

        sealed class StructureEnvironment : PerformativeStructureEnvironment
        {
            readonly object waitBlockEvents; bool released;
            public StructureEnvironment(es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionManager manager, object waitBlockEvents)
                : base(manager, Structure, new PerformativeStructureImpl("UrukPS"), null)
            {
                this.waitBlockEvents = waitBlockEvents;
                properties = new java.util.ArrayList();
                properties.add(new PropertyImpl("open"));
                base.blockProperty("open");
            }
            public override Property blockProperty(string name)
            {
                Property blocked = base.blockProperty(name);
                if (blocked == null && !released) { released = true; ReleasedMeanwhile(this, name, waitBlockEvents); }
                return blocked;
            }
        }

        /// <summary>
        /// A background thread, so a change that never returns cannot keep the process alive after
        /// Join times out.
        /// </summary>
        static bool Ends(System.Threading.ThreadStart change)
        {
            var thread = new System.Threading.Thread(change) { IsBackground = true };
            thread.Start();
            return thread.Join(5000);
        }

        [Fact]
        public void ChangeWaitingForAPropertyReleasedMeanwhileGoesThrough()
        {
            var manager = new Manager();
            var firewall = new NormListenerFirewall(manager);

            Assert.True(Ends(() => firewall.propertyValueChanged(Structure, "open", java.lang.Boolean.TRUE)));
            // TRUE as the default value shows that the change was applied once the property was
            // free, not dropped.
            Assert.Equal(java.lang.Boolean.TRUE, manager.getPSEnvironment(Structure).getProperty("open").getDefaultValue());

            Assert.True(Ends(() => firewall.propertyValueChanged("open", java.lang.Boolean.TRUE)));
            Assert.Equal(java.lang.Boolean.TRUE, manager.World().getProperty("open").getDefaultValue());
        }
    }
}
