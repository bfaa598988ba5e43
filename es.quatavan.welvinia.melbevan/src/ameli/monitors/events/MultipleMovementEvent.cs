/*
 * Describes one agent moving through a transition along several ways at once. The transition is
 * stored as the source of MovementEvent, and the ways are held as an array. The constructors,
 * setter and copy constructor store that array by reference, so later changes to a caller's array
 * show up in the event. Equality and hashing both work element by element on the array, and the
 * text form prints the ways as a list.
 */
using System;
using Arrays = java.util.Arrays;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events {
	
	public class MultipleMovementEvent:MovementEvent {
		
		
		protected internal es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways;
		
		public MultipleMovementEvent() {
			ways = null;
		}
		
		/// <summary>
		/// The transition argument is passed on as the base class's source.
		/// </summary>
		public MultipleMovementEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, transition) {
			this.ways = ways;
		}
		
		public MultipleMovementEvent(System.String platform, System.String federation, System.String eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructureRef, System.String agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways):base(platform, federation, eInstitution, performativeStructureRef, agent, transition) {
			this.ways = ways;
		}
		
		public MultipleMovementEvent(MultipleMovementEvent @event):base(@event) {
			if (@event != null) {
				// The copy shares the same array object as the original event.
				this.ways = @event.getWays();
			}
		}
		
		public virtual es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getWays() {
			return ways;
		}
		
		public virtual void  setWays(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] ways) {
			this.ways = ways;
		}
		
		public  override bool equals(System.Object @object) {
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.monitors.events.MultipleMovementEvent) {
				MultipleMovementEvent castedObject = (MultipleMovementEvent) @object;
				
				// A null array matches only null, so an empty array never equals a null one.
				if (this.ways == null) {
					return castedObject.getWays() == null;
				}
				else {
					// Compares length and then each element in order with its equals, so the same
					// ways in another order are unequal.
					return Arrays.equals(this.ways, castedObject.getWays());
				}
			}
			return false;
		}

		public override int hashCode() {
			int result = base.hashCode();
			result *= 31;
			if (this.ways != null) {
				// The list hash is built element by element, matching the element-wise equality
				// above. An empty array adds 1 while a null array adds 0, so the two hash
				// differently.
				result += Arrays.asList(this.ways).hashCode();
			}
			return result;
		}

		
		protected internal override void  appendProperties(java.lang.StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  ways:\t");
			// A null array is written as the literal text null; otherwise the list form prints
			// each way's text in brackets.
			if (ways != null) {
				buffer.append(java.lang.Object.instancehelper_toString(Arrays.asList(ways)));
			}
			else {
				buffer.append("null");
			}
		}
	}
}
