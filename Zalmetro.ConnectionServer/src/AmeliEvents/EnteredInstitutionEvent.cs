/*
 * Handles an agent entering an institution: Play makes sure the server knows the agent and has a
 * state for it there, then marks that state connected.
 */
using System.Xml;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Ei;
using SLog;


namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class EnteredInstitutionEvent : AmeliEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public EnteredInstitutionEvent(XmlDocument doc) : base(doc)
        {
        }

        public override bool Play()
        {
            var agent = GetAgent();

            // create new agent when we don't know him
            if (agent == null)
            {
                // An unknown agent is created under its name and registered with the server before
                // its state is looked up.
                agent = new EiAgent {Name = Agent};
                Log.Info("Detected internal agent '{0}'. Creating EI agent.", Agent);
                CausalConnectionServer.AddAgent(agent);
            }

            var state = agent.GetStateByInstitution(Institution);

            if(state == null)
            {
                // Built from the server's entry for this institution and added to the agent, so
                // later lookups by institution find it.
                state = new EiAgentState(CausalConnectionServer.EiStates[Institution]);
                agent.States.Add(state);
                Log.Info("No state detected for institution '{0}' for agent '{1}'", Institution, Agent);
            }

            state.Connected = true;
            return true;
        }
    }
}
