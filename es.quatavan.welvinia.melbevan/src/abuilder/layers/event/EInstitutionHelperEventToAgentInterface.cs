/*
 * Passes agent-interface events on to the base class, but on an exited-e-institution event it
 * first tells the e-institution helper, passing itself, so the helper learns of the exit before
 * the base handling runs. getFilter gives a filter on the AgentInterfaceEvent class.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.@event.model;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using MELBEVANEventClassFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventClassFilter;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{

	public class EInstitutionHelperEventToAgentInterface:MELBEVANEventToAgentInterface
	{
		protected internal EInstitutionHelperToMELBEVANEvent eInstitutionHelper;
		
		
		public EInstitutionHelperEventToAgentInterface(AgentInterface agent, EInstitutionHelperToMELBEVANEvent eInstitutionHelper):base(agent)
		{
			this.eInstitutionHelper = eInstitutionHelper;
		}


        public override void eventInformed(ExitedEInstitutionEvent @event)
        {
            // A null helper, which the constructor accepts, only skips the notification; the base
            // handling still runs.
            if (eInstitutionHelper != null)
            {
                eInstitutionHelper.exitedEInstitution(this);
            }
            base.eventInformed(@event);
        }

		public virtual MELBEVANEventFilter getFilter()
		{
			return new MELBEVANEventClassFilter(typeof(AgentInterfaceEvent));
		}
	}
}
