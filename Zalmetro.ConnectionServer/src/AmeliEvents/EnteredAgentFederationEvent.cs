using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
	/// <summary>
	/// El evento EnteredAgentFederationEvent indica que un agente ha entrado en una
	/// determinada federacion.
	/// </summary>
	public class EnteredAgentFederationEvent : AmeliAgentEvent
    {
        /// <summary>
        /// Display-only event; federation entry changes no runtime state here.
        /// </summary>
        public EnteredAgentFederationEvent(XmlDocument doc) : base(doc) { }
        public EnteredAgentFederationEvent(MonitorEvent evt)
            : base(evt)
        {
        }		

		public override string DisplayMessage
        {
            get 
            {
                return string.Format("Agent '{0}' entered federation '{1}'", Sender, Federation);
            }
        }
	}
}
