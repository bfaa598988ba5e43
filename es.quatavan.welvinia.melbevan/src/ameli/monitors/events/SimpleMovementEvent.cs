/*
 * Adds one target conversation to a movement event, alongside the source kept by MovementEvent.
 * The target takes part in equality, hashing and the text form, each time after the base class has
 * handled its own fields.
 */
using System;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	/// <summary>
	/// Movement of one agent from a source conversation to one target conversation (a scene or a
	/// transition) within a performative structure.
	/// </summary>
	public class SimpleMovementEvent:MovementEvent {
		
		
		/// <summary>
		/// The conversation the agent moves into. The no-argument constructor leaves it null.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target;
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getTarget() {
			return target;
		}
		
		public virtual void  setTarget(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target) {
			this.target = target;
		}
		
		public SimpleMovementEvent() {
			target = null;
		}
		
		public SimpleMovementEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, source) {
			this.target = target;
		}
		
		public SimpleMovementEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute target) : base(platform, federation, eInstitution, performativeStructureRef, agent, source) {
			this.target = target;
		}
		
		/// <summary>
		/// The target is copied only when the given event is non-null; otherwise it keeps its
		/// default null value.
		/// </summary>
		public SimpleMovementEvent(SimpleMovementEvent @event) : base(@event) {
			if (@event != null) {
				this.target = @event.getTarget();
			}
		}
		
		public  override bool equals(System.Object @object) {
			// The type test comes after the base comparison, so a base class that accepts other
			// event types still fails here.
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleMovementEvent) {
				SimpleMovementEvent @event = (SimpleMovementEvent) @object;
				// Two null targets count as equal, and a null target never equals a non-null one.
				if (this.target == null) {
					return @event.getTarget() == null;
				}
				return this.target.equals(@event.getTarget());
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			// Multiplies the base hash by 31 and then adds the target's hash; a null target adds
			// nothing, which keeps the hash consistent with equals.
			result *= 31;
			if (this.target != null) {
				result += this.target.hashCode();
			}
			return result;
		}
		
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			// Writes the target on its own line after the base properties.
			buffer.append("\n  target:\t");
			buffer.append(target);
		}
	}
}
