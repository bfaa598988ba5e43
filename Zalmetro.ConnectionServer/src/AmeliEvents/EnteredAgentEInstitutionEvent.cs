/*
 * Replays an agent-entered-institution monitor event against the server's shared state. Play finds
 * the sender's agent, makes sure it has a state record for the event's institution, and marks that
 * record connected.
 */
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using SLog;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class EnteredAgentEInstitutionEvent : AmeliAgentEvent
    {	
        public EnteredAgentEInstitutionEvent (XmlDocument doc) : base(doc) { }
        public EnteredAgentEInstitutionEvent (MonitorEvent evt) : base(evt) { }

		public override bool Play ()
		{
			var agent = GetAgent ();
			var state = agent.GetStateByInstitution (Institution);
			if (state == null)
			{
				// A missing state is built from the institution's entry in EiStates and added to
				// the agent's States, so later events for this institution find it.
				state = new EiAgentState (CausalConnectionServer.EiStates[Institution]);
				agent.States.Add (state);
				Log.Info ("No state detected for institution '{0}' for agent '{1}'", Institution, Sender);
			}
			
			state.Connected = true;
			return true;
		}

        public override string DisplayMessage
        {
            get
            {
                return string.Format("Agent '{0}' entered institution '{1}'", Sender, Institution);
            }
        }

		private static readonly Logger Log = LogManager.GetCurrentClassLogger();
    }
}
