using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    /// <summary>
    /// El evento StartedTransitionEvent indica que el agente ha comenzado la ejecucion de la transicion indicada
    /// en el subject de la conversacion.
    /// </summary>
    public class StartedTransitionEvent : ConversationEvent
    {
        public StartedTransitionEvent(XmlDocument doc) : base(doc) { }
        public StartedTransitionEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        /// <summary>
        /// Records the transition as running under the conversation name; FinishedTransitionEvent
        /// removes the same key.
        /// </summary>
        public override bool Play()
        {
            Subject = ConvId.Name;
			CausalConnectionServer.RunningTransitions.Add (Subject);
			return true;
        }

        public override string DisplayMessage
        {
            get 
            {
                return string.Format("Transition '{0}' started", ConvId.Name);
            }
        }
    }
}
