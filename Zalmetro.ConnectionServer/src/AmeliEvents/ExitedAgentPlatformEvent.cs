/*
 * Replays an agent-exited-platform event by taking the sender's agent out of the running set that
 * EnteredAgentPlatformEvent adds to.
 */
using System.Collections.Generic;
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
	public class ExitedAgentPlatformEvent : AmeliAgentEvent
    {
        public ExitedAgentPlatformEvent(XmlDocument doc) : base(doc) { }
        public ExitedAgentPlatformEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        public override string DisplayMessage
        {
            get 
            {
                return string.Format("Agent '{0}' exited platform '{1}'", Sender, Platform);
            }
        }

		public override bool Play ()
		{
			// The result of Remove is ignored, so Play returns true even when the agent was not
			// running.
			CausalConnectionServer.RunningAgents.Remove (GetAgent ());
			return true;
		}
    }
}
