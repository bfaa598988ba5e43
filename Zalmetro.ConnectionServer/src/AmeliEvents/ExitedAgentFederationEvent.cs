using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
	/// <summary>
	/// El evento ExitedAgentFederationEvent indica que un agente ha salido de una federacion.
	/// </summary>
	public class ExitedAgentFederationEvent : AmeliAgentEvent
    {
        /// <summary>
        /// Display-only event; federation exit changes no runtime state here.
        /// </summary>
        public ExitedAgentFederationEvent(XmlDocument doc) : base(doc) { }
        public ExitedAgentFederationEvent(MonitorEvent evt)
            : base(evt)
        {
        }
		
		public override string DisplayMessage
        {
            get 
            {
                return string.Format("Agent '{0}' exited federation '{1}'", Sender, Federation);
            }
        }
	}
}
