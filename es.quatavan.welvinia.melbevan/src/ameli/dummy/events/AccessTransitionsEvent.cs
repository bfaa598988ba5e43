/*
 * Action event holding a platform, federation, eInstitution, and performativeStructure and scene
 * attributes, all stored by ConversationEvent. It mirrors AccessScenesEvent with a scene in place
 * of a transition. The constructor without a timestamp uses currentTimeMillis, and
 * MELBEVANActionEvent routes it to the action controller on receipt.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using java.lang;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class AccessTransitionsEvent : ConversationEvent, MELBEVANActionEvent {

		/// <summary>
		/// Copy constructor; every field is copied by ConversationEvent.
		/// </summary>
		public AccessTransitionsEvent(AccessTransitionsEvent @event)
			: base(@event) {
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public AccessTransitionsEvent(string platform, string federation, string eInstitution,
			ConversationAttribute performativeStructure, ConversationAttribute scene)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, scene
			) {
		}

		/// <summary>
		/// Leaves all fields at the base defaults.
		/// </summary>
		public AccessTransitionsEvent() {
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public AccessTransitionsEvent(long timeStamp, string platform, string federation,
			string eInstitution, ConversationAttribute performativeStructure,
			ConversationAttribute scene)
			: base(timeStamp, platform, federation, eInstitution, performativeStructure, scene
			) {
		}
	}
}
