/*
 * Marks a platform start. Playing it empties the list of running institutions, so
 * StartedEInstitutionEvent counts afresh toward announcing that Ameli has started.
 */
using System.Xml;
using Zalmetro.Ei;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class StartedPlatformEvent : PlatformEvent
    {
        #region Constructors

        // From XML

        public StartedPlatformEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public StartedPlatformEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            CausalConnectionServer.RunningEis.Clear();
            return true;
        }

        public override string DisplayMessage
        {
            get { return string.Format("Platform '{0}' started", Platform); }
        }

    }
}
