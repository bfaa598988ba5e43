/*
 * Adds a reference to the performative structure, held as a ConversationAttribute, to the fields
 * of EInstitutionMonitorEvent; MovementEvent builds on this class. Each override calls the base
 * version first and then handles the one added field, so the field checks add up down the class
 * chain. Null is allowed throughout: the constructors and setter store it, equality treats two
 * nulls as equal, and hashing adds nothing for it.
 */
using System;


namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class PerformativeStructureMonitorEvent:EInstitutionMonitorEvent {
		
		
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef;
		
		public PerformativeStructureMonitorEvent() {
			performativeStructureRef = null;
		}
		
		public PerformativeStructureMonitorEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef):base(timeStamp, platform, federation, eInstitution) {
			this.performativeStructureRef = performativeStructureRef;
		}
		
		/// <summary>
		/// Takes no time stamp and relies on the base constructor without one.
		/// </summary>
		public PerformativeStructureMonitorEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef) : base(platform, federation, eInstitution) {
			this.performativeStructureRef = performativeStructureRef;
		}
		
		/// <summary>
		/// A null event leaves the reference null after the base copy.
		/// </summary>
		public PerformativeStructureMonitorEvent(PerformativeStructureMonitorEvent @event):base(@event) {
			if (@event != null) {
				this.performativeStructureRef = @event.getPerformativeStructureRef();
			}
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getPerformativeStructureRef() {
			return performativeStructureRef;
		}
		
		public virtual void  setPerformativeStructureRef(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef) {
			this.performativeStructureRef = performativeStructureRef;
		}
		
		public  override bool equals(System.Object @object) {
			// The is test also accepts subclasses such as MovementEvent, which are then compared
			// only on the fields known at this level.
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent) {
				PerformativeStructureMonitorEvent castedObject = (PerformativeStructureMonitorEvent) @object;
				
				if (this.performativeStructureRef == null) {
					return castedObject.getPerformativeStructureRef() == null;
				}
				else {
					return this.performativeStructureRef.equals(castedObject.getPerformativeStructureRef());
				}
			}
			return false;
		}

		public override int hashCode() {
			// Base hash 4 with reference hash 9 gives 4*31+9 = 133, and a null reference gives
			// 124.
			int result = base.hashCode();
			result *= 31;
			if (this.performativeStructureRef != null) {
				result += this.performativeStructureRef.hashCode();
			}
			return result;
		}

		
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  performativeStructureRef:\t");
			// A null reference prints as null after the base properties.
			buffer.append(performativeStructureRef);
		}
	}
}
