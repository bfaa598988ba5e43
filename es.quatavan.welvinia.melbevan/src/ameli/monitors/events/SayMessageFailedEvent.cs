/*
 * Records that saying a scene message failed, adding a Reason to the SceneMessageEvent fields and
 * marking the event as failed through MELBEVANFailedEvent. It follows the same pattern as the
 * movement failure event. A failure is built from all fields, or by wrapping an existing scene
 * message event, whose time stamp is then replaced by the current time. Equality, hashing and text
 * extend the base versions with the reason, and two null reasons count as equal.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class SayMessageFailedEvent : SceneMessageEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent {
		
		
		protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
		
		public SayMessageFailedEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, System.String state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, scene, state, msg) {
			this.reason = reason;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason() {
			return reason;
		}
		
		/// <summary>
		/// Overwrites the time stamp after the base copy, so the failure carries the moment it was
		/// recorded rather than the time of the message event it wraps.
		/// </summary>
		public SayMessageFailedEvent(SceneMessageEvent @event, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(@event) {
			timeStamp = java.lang.System.currentTimeMillis();
			this.reason = reason;
		}
		
		/// <summary>
		/// Unlike the wrapping constructor, this does not stamp the current time here; it leaves
		/// the time stamp to the base constructor without one.
		/// </summary>
		public SayMessageFailedEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, System.String state, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage msg, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(platform, federation, eInstitution, performativeStructureRef, scene, state, msg) {
			this.reason = reason;
		}
		
		public SayMessageFailedEvent() {
			reason = null;
		}
		
		/// <summary>
		/// When the given event is null, reason stays null after the base copy.
		/// </summary>
		public SayMessageFailedEvent(SayMessageFailedEvent @event) : base(@event) {
			if (@event != null) {
				this.reason = @event.getReason();
			}
		}
		
		public virtual void  setReason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason) {
			this.reason = reason;
		}
		
		public  override bool equals(System.Object @object) {
			// The type test keeps a base-equal object of another type from failing the cast.
			if (base.equals(@object) && @object is SayMessageFailedEvent) {
				SayMessageFailedEvent castedObject = (SayMessageFailedEvent) @object;
				
				// Two null reasons are equal, while a null here against a set reason is not.
				if (this.reason == null) {
					return castedObject.getReason() == null;
				}
				else {
					// Once this event has a reason, the Reason's own equals decides the match.
					return this.reason.equals(castedObject.getReason());
				}
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			// Base hash 3 with reason hash 8 gives 3*31+8 = 101, and with no reason it gives 93,
			// which agrees with the null handling in equals.
			result *= 31;
			if (reason != null) {
				result += reason.hashCode();
			}
			return result;
		}

		
		protected internal override void appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  reason:\t");
			// A null reason prints as null after the scene message properties.
			buffer.append(reason);
		}
	}
}
