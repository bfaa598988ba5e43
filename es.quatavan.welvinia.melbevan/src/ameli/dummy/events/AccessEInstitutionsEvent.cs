/*
 * Action event naming a platform and federation; implementing MELBEVANActionEvent makes
 * LinkController pass it to the action controller. CurrentAccessEInstitutionsEvent takes one of
 * these plus a name array as its reply.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class AccessEInstitutionsEvent : FederationMonitorEvent, MELBEVANActionEvent {

		public AccessEInstitutionsEvent() {
		}

		/// <summary>
		/// Sets the inherited fields directly after base(), so the timestamp keeps whatever the
		/// base default is.
		/// </summary>
		public AccessEInstitutionsEvent(string platform, string federation)
			: base() {
			this.platform = platform;
			this.federation = federation;
		}

		public AccessEInstitutionsEvent(long timeStamp, string platform, string federation)
			: base(timeStamp, platform, federation) {
		}

		public AccessEInstitutionsEvent(AccessEInstitutionsEvent @event)
			: base(@event) {
		}
	}
}
