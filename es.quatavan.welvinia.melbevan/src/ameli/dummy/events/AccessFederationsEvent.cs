/*
 * Action event naming a platform; it is paired with CurrentAccessFederationsEvent, which is built
 * from it plus a federation array.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class AccessFederationsEvent : PlatformMonitorEvent, MELBEVANActionEvent {

		public AccessFederationsEvent() {
		}

		/// <summary>
		/// Sets platform directly after base(), so the timestamp stays at the base default.
		/// </summary>
		public AccessFederationsEvent(string platform)
			: base() {
			this.platform = platform;
		}

		public AccessFederationsEvent(long timeStamp, string platform)
			: base(timeStamp, platform) {
		}

		public AccessFederationsEvent(AccessFederationsEvent @event)
			: base(@event) {
		}
	}
}
