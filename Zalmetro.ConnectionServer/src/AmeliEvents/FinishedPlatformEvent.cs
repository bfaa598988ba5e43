/*
 * Platform-level notice that a platform finished. It makes no state change of its own and only
 * supplies the display text built from the inherited Platform value.
 */
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class FinishedPlatformEvent : PlatformEvent
    {
        #region Constructors

        // From XML

        public FinishedPlatformEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public FinishedPlatformEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override string DisplayMessage
        {
            get { return string.Format("Platform '{0}' finished", Platform); }
        }
    }
}
