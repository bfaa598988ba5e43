/*
 * Multiple movement in which one agent goes to all of its destinations at once. Playing it clones
 * the agent's source-scene state once for each extra destination.
 */
using SLog;
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class SynchronizedMovementEvent : MultipleMovementEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Constructors

        // From XML

        public SynchronizedMovementEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public SynchronizedMovementEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            var agent = GetAgent();
            EiAgentState state = agent.GetState(SourceConvId);


            // Starting at 1 reuses the existing state for the first way: three ways yield two
            // clones, and one way yields none.
            for (int i = 1; i < Ways.Length; i++)
            {
                EiAgentState newState = state.Clone();
                agent.AgentWasCloned(newState);
                agent.States.Add(newState);
                Log.Info("Cloning state ...");
            }

            return true;
        }

    }
}
