/*
 * Replays an institution-finished event by dropping the institution's state from both the running
 * list and the EiStates map. Play logs a warning and returns false when EiStates has no entry for
 * the institution, so a repeated finish event changes nothing.
 */
using System.Collections.Generic;
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using SLog;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
	public class FinishedEInstitutionEvent : PlatformEvent
	{
        public FinishedEInstitutionEvent(XmlDocument doc) : base(doc) { }
        public FinishedEInstitutionEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        public override bool Play()
        {
            if (!CausalConnectionServer.EiStates.ContainsKey(Institution))
            {
                Log.Warn("Cannont execute event '{0}' as institution '{1}' is turned off.", this.GetType().Name, Institution);
                return false;
            }
            else
            {
                var ei = CausalConnectionServer.EiStates[Institution];
                CausalConnectionServer.RunningEis.Remove(ei);
                // The key removed is the state's own Ei.Name. ContainsKey(Institution) turns false
                // only when that name equals Institution.
                CausalConnectionServer.EiStates.Remove (ei.Ei.Name);
                return true;
            }
        }

        public override string DisplayMessage
        {
            get 
            {
                return string.Format("EI '{0}' finished", Institution);
            }
        }

		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
	}
}
