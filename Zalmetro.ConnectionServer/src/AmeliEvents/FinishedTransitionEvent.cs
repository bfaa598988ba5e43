using System.Collections.Generic;
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    /// <summary>
    /// El evento FinishedTransitionEvent indica que el agente ha terminado la ejecucion de la transicion indicada
    /// en el subject de la conversacion.
    /// </summary>
    public class FinishedTransitionEvent : ConversationEvent
    {
        public FinishedTransitionEvent(XmlDocument doc) : base(doc) { }
        public FinishedTransitionEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        /// <summary>
        /// Subject is overwritten with the conversation name before removal so it matches the key
        /// StartedTransitionEvent added.
        /// </summary>
        public override bool Play()
        {
            Subject = ConvId.Name;
			CausalConnectionServer.RunningTransitions.Remove (Subject);
			return true;
        }

        public override string DisplayMessage
        {
            get 
            {
                return string.Format("Transition '{0}' finished", ConvId.Name);
            }
        }
    }
}
