/*
 * Records that an agent's move to a transition failed. It carries the movement details of its base
 * event plus a Reason, and marks itself as a failed event through MELBEVANFailedEvent. An event is
 * built from all fields, from all fields stamped with the current time, or by wrapping an existing
 * movement event with a reason. Equality, hashing and the text form each extend the base versions
 * with the reason, so two events match only when both their base fields and their reasons match.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class MoveToTransitionFailedEvent : SimpleSynchronizedMovementEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent {
		
		protected internal es.quatavan.welvinia.melbevan.ameli.content.Reason reason;
		
		public MoveToTransitionFailedEvent(long timeStamp, String platform, String federation, String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(timeStamp, platform, federation,
			
			
			eInstitution, performativeStructureRef, agent, scene, transition, agents) {
			this.reason = reason;
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.Reason getReason() {
			return reason;
		}
		
		/// <summary>
		/// Turns an existing movement event into its failure: the base copy brings over the
		/// movement fields, then the time stamp is overwritten so the new event carries the moment
		/// the failure was recorded rather than the wrapped event's time.
		/// </summary>
		public MoveToTransitionFailedEvent(SimpleSynchronizedMovementEvent @event, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : base(@event) {
			timeStamp = java.lang.System.currentTimeMillis();
			this.reason = reason;
		}
		
		/// <summary>
		/// Stamps the event with the current time in milliseconds and chains to the full
		/// constructor, so both paths set the fields the same way.
		/// </summary>
		public MoveToTransitionFailedEvent(String platform, String federation, String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, es.quatavan.welvinia.melbevan.ameli.content.Reason reason) : this(java.lang.System.currentTimeMillis(), platform, federation,
			
			
			
			
			
			
			
			
			
			
			eInstitution, performativeStructureRef, agent, scene, transition, agents, reason) {
		}
		
		public MoveToTransitionFailedEvent() {
			reason = null;
		}
		
		/// <summary>
		/// When the given event is null, reason stays null; the base constructor still receives the
		/// null.
		/// </summary>
		public MoveToTransitionFailedEvent(MoveToTransitionFailedEvent @event) : base(@event) {
			if (@event != null) {
				this.reason = @event.getReason();
			}
		}
		
		public virtual void  setReason(es.quatavan.welvinia.melbevan.ameli.content.Reason reason) {
			this.reason = reason;
		}
		
		/// <summary>
		/// The object is type-tested before the cast, so a base-equal object of another type is
		/// not equal.
		/// </summary>
		public  override bool equals(System.Object @object) {
			// Base fields are compared first, so a mismatch there ends the check before the reason
			// is looked at.
			if (base.equals(@object) && @object is MoveToTransitionFailedEvent) {
				MoveToTransitionFailedEvent castedObject = (MoveToTransitionFailedEvent) @object;
				
				// Two null reasons count as equal, while a null here against a set reason does
				// not.
				if (this.reason == null) {
					return castedObject.getReason() == null;
				}
				else {
					return this.reason.equals (castedObject.getReason());
				}
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			// The base hash is shifted before the reason is added, and a null reason adds nothing:
			// base hash 7 with reason hash 5 gives 7*31+5 = 222, and with no reason it gives 217.
			result *= 31;
			if (reason != null) {
				result += reason.hashCode();
			}
			return result;
		}

		
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			// Base properties are written first, so the reason line comes last; a null reason
			// prints as null.
			buffer.append("\n  reason:\t");
			buffer.append(reason);
		}
	}
}
