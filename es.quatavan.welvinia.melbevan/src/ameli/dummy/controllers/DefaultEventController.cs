using es.quatavan.welvinia.melbevan.common.events;
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers {
	/// <summary>
	/// The event controller of a dummy agent without a window: the events the agent is told of
	/// (and the actions it adjusts before doing them) are written to its log.
	/// </summary>
	public class DefaultEventController : java.lang.Object, EventController {
		protected internal DummyAgent dummy;
		protected internal org.apache.log4j.Logger logger;

		public DefaultEventController(DummyAgent dummy) {
			this.dummy = dummy;
			logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
		}

		public virtual DummyAgent getDummy() {
			return dummy;
		}

		public virtual void setDummy(DummyAgent dummy) {
			this.dummy = dummy;
		}

		public virtual void inform(MELBEVANEvent @event) {
			// The agent's status tree follows what it is told, so later actions find the
			// federation and institution it plays in.
			PlatformStatus status = dummy == null ? null : dummy.getPlatformStatus();
			if (status != null) {
				if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent) {
					status.setName(((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent)@event).getPlatform());
					status.setPlaying(true);
				} else if (@event is es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent) {
					status.setFederationNames(((es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent)@event).getFederations());
				} else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent && status.getFederation(((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent)@event).getFederation()) != null) {
					status.getFederation(((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent)@event).getFederation()).setPlaying(true);
				} else if (@event is es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent && status.getFederation(((es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent)@event).getFederation()) != null) {
					status.getFederation(((es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent)@event).getFederation()).setEInstitutionNames(((es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent)@event).getEInstitutions());
				} else if (@event is es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent) {
					es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent entered = (es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent)@event;
					FederationStatus federation = status.getFederation(entered.getFederation());
					EInstitutionStatus eInstitution = federation == null ? null : federation.getEInstitution(entered.getEInstitution());
					if (eInstitution != null) {
						eInstitution.setPlaying(true);
					}
				}
			}
			if (logger.isEnabledFor(org.apache.log4j.Level.INFO)) {
				logger.info(new StringBuilder().append(dummy == null ? null : dummy.getName()).append(" <- ").append(@event).toString());
			}
		}

		public virtual void informAdjusted(MELBEVANActionEvent action) {
			if (logger.isDebugEnabled()) {
				logger.debug(new StringBuilder().append(dummy == null ? null : dummy.getName()).append(" -> ").append(action).toString());
			}
		}

		/// <summary>
		/// Called when a model object of the dummy (its status tree) changed; nothing to show
		/// here.
		/// </summary>
		protected internal virtual void informModify(object model) {
		}
	}
}
