/*
 * Replays an agent-entered-platform monitor event. Play puts the sender's agent in the running
 * set, first creating and registering a new EiAgent named after the sender when GetAgent finds
 * none.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors;
using System.Xml;
using SLog;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class EnteredAgentPlatformEvent : AmeliAgentEvent
	{
        public EnteredAgentPlatformEvent(XmlDocument doc) : base(doc) { }
        public EnteredAgentPlatformEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        public override string DisplayMessage
        {
            get 
            {
                return string.Format("Agent '{0}' entered platform '{1}'", Sender, Platform);
            }
        }

		public override bool Play ()
		{
			var agent = GetAgent ();
			if (agent == null)
			{
				agent = new EiAgent(){Name=Sender};
				Log.Info ("Detected internal agent '{0}'. Creating EI agent.", Sender);
				// AddAgent makes the new agent known to the server, so later events from the same
				// sender resolve to this object.
				CausalConnectionServer.AddAgent (agent);
			}
			CausalConnectionServer.RunningAgents.Add (agent);
			return true;
		}
		
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
	}
}
