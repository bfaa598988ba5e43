/*
 * Handles an agent that stays in one scene while also going to another. Playing it copies the
 * agent's state for the source conversation, lets the agent react to the clone, and adds the clone
 * to its states. The clone is then pointed at the target conversation, and the original state
 * keeps its position.
 */
using SLog;
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class StayedAndGoneEvent : SimpleMovementEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Constructors

        // From XML

        public StayedAndGoneEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public StayedAndGoneEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            var agent = GetAgent();

            // A state for the source conversation is needed here; the clone starts as a copy of
            // it.
            EiAgentState stayAgentState = agent.GetState(SourceConvId);

            EiAgentState goneAgentState = stayAgentState.Clone();
            agent.AgentWasCloned(goneAgentState);
            agent.States.Add(goneAgentState);
            goneAgentState.PsPosition = TargetConvId;

            Log.Info("Cloning state ...");

            return true;
        }

        public override string DisplayMessage
        {
            get { return string.Format("Agent '{0}' stayed in scene '{1}' and is gone to scene '{2}'", Sender, SourceConvId.Name, TargetConvId.Name); }
        }
    }
}
