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
