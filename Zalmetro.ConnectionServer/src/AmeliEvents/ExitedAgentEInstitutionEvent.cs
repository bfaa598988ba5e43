using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    /// <summary>
    /// El evento ExitedAgentEInstitutionEvent indica que un agente ha salido de una
    /// institucion electronica determinada.
    /// </summary>		
	public class ExitedAgentEInstitutionEvent : AmeliAgentEvent
    {
        /// <summary>
        /// Does not override Play, so the agent's institution state keeps Connected unchanged here.
        /// </summary>
        public ExitedAgentEInstitutionEvent(XmlDocument doc) : base(doc) { }
        public ExitedAgentEInstitutionEvent(MonitorEvent evt)
            : base(evt)
        {
        }

		public override string DisplayMessage
        {
            get 
            {
                return string.Format("Agent '{0}' exited institution '{1}'", Sender, Institution);
            }
        }
	}
}
