/*
 * Carries a federation-finished monitor event, built from XML or from a MonitorEvent. Its only
 * added behaviour is a display message.
 */
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class FinishedFederationEvent : PlatformEvent
	{
		public FinishedFederationEvent (XmlDocument doc) : base(doc) { }
        public FinishedFederationEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        public override string DisplayMessage
        {
            get 
            {
                // The federation name is read from Platform, not from Federation as in the agent
                // federation events.
                return string.Format("Federation '{0}' finished", Platform);
            }
        }
	}
}
