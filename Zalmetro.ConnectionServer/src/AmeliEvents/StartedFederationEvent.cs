/*
 * Marks a federation start. When the event is built from a monitor event, the constructor itself
 * empties the agent table, the running institutions and their states, the running scenes and
 * transitions, and the running agents, so construction alone resets the tracked state.
 */
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class StartedFederationEvent : PlatformEvent
    {
        #region Constructors

        // From XML
        public StartedFederationEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli
        public StartedFederationEvent(java.MonitorEvent evt)
            : base(evt)
        {
            CausalConnectionServer.Agents.Clear();
            
            CausalConnectionServer.RunningEis.Clear();
            CausalConnectionServer.EiStates.Clear();
            
            CausalConnectionServer.RunningScenes.Clear();
            CausalConnectionServer.RunningTransitions.Clear();
            
            CausalConnectionServer.RunningAgents.Clear();
        }
        #endregion

        public override string DisplayMessage
        {
            get { return string.Format("Federation '{0}' started", Federation); }
        }

    }
}
