/*
 * Holds the platform-level event base, which only fixes Level to Platform, and the event for an
 * institution starting. Playing the start event marks the named institution active and registers a
 * fresh ElectronicInstitutionState under its name and in the running list. Once as many
 * institutions are running as are configured, it announces that Ameli has started.
 */
using System;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;
using System.Xml;
using System.Linq;
using SLog;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class PlatformEvent : AmeliEvent
    {
        private static EventLevel _level = EventLevel.Platform;
        public override EventLevel Level { get { return _level; } }

        #region Constructors

        // From XML
        public PlatformEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli
        public PlatformEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion
    }

    public class StartedEInstitutionEvent : PlatformEvent
    {
        #region Constructors

        // From XML

        public StartedEInstitutionEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public StartedEInstitutionEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion


        public override bool Play()
        {
            // First throws when no configured institution has this name.
            var ei = CausalConnectionServer.Eis.First(w => w.Name == Institution);
            ei.Active = true;

            var eiState = new ElectronicInstitutionState(ei);
            CausalConnectionServer.EiStates[Institution] = eiState;

            CausalConnectionServer.RunningEis.Add(eiState);
            // For example, with three configured institutions the third start triggers the
            // announcement; StartedPlatformEvent clears RunningEis so the count restarts.
            if (CausalConnectionServer.RunningEis.Count == CausalConnectionServer.Eis.Length)
            {
                CausalConnectionServer.AnounceAmeliStarted();
            }

            return true;
        }

        public override string DisplayMessage
        {
            get { return String.Format("Institution '{0}' started", Institution); }
        }
    }
}
