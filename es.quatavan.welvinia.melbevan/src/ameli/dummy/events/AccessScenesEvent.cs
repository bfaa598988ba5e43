/*
 * Action event holding a platform, federation, eInstitution, and performativeStructure and
 * transition attributes, all of them kept by ConversationEvent. The constructor that takes no
 * timestamp stamps the event with currentTimeMillis, while the other constructor takes the time
 * from the caller. Implementing MELBEVANActionEvent sends it to the action controller when
 * received over a link.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class AccessScenesEvent : ConversationEvent, MELBEVANActionEvent {

		/// <summary>
		/// Copy constructor; ConversationEvent does all the copying.
		/// </summary>
		public AccessScenesEvent(AccessScenesEvent @event)
			: base(@event) {
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public AccessScenesEvent(string platform, string federation, string eInstitution,
			ConversationAttribute performativeStructure, ConversationAttribute transition)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, transition
			) {
		}

		/// <summary>
		/// Leaves every field at the base defaults.
		/// </summary>
		public AccessScenesEvent() {
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public AccessScenesEvent(long timeStamp, string platform, string federation, string eInstitution,
			ConversationAttribute performativeStructure, ConversationAttribute transition)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, transition
			) {
		}
	}
}
