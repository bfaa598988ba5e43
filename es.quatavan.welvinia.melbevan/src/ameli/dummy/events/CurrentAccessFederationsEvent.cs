/*
 * Reply event listing the federations of a platform. It can be built from an
 * AccessFederationsEvent with a new timestamp. Not being an action event, it goes to the event
 * controller when received, and its equality, hash and text form take the array contents into
 * account.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class CurrentAccessFederationsEvent : PlatformMonitorEvent {

		/// <summary>
		/// Held by reference; the constructors, the copy constructor and the setter share the given
		/// array without copying it.
		/// </summary>
		protected internal string[] federations;

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessFederationsEvent(string platform, string[] federations)
			: base(platform) {
			this.federations = federations;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessFederationsEvent(AccessFederationsEvent @event, string[] federations
			) : base(@event) {
			// Current time replaces the request's timestamp taken over by the base.
			this.timeStamp = java.lang.System.currentTimeMillis();
			this.federations = federations;
		}

		public virtual string[] getFederations() {
			return this.federations;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessFederationsEvent() {
			this.federations = null;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessFederationsEvent(long timeStamp, string platform, string[] federations
			) : base(timeStamp, platform) {
			this.federations = federations;
		}

		public CurrentAccessFederationsEvent(CurrentAccessFederationsEvent @event)
			: base(@event) {
			// Guards only this read; the base copy constructor still receives the null.
			if (@event != null) {
				this.federations = @event.getFederations();
			}
		}

		public virtual void setFederations(string[] federations) {
			this.federations = federations;
		}

		/// <exception cref="java.lang.NullPointerException"></exception>
		/// <exception cref="java.lang.ClassCastException"></exception>
		public override bool equals(object @object) {
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent
				) {
				es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent other =
					(es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent) @object;
				// Null matches only null; otherwise the arrays must match element by element in
				// the same order.
				if (this.federations == null) {
					return other.getFederations() == null;
				} else {
					return Arrays.equals(this.federations, other.getFederations());
				}
			}
			return false;
		}

		public override int hashCode() {
			// Example: a base hash of 7 gives 217; a null array keeps 217, while an empty array
			// adds 1, giving 218.
			int value = base.hashCode() * 31;
			if (this.federations != null) {
				value += Arrays.asList(this.federations).hashCode();
			}
			return value;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		protected internal override void appendProperties(StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  federations:\t");
			// Null prints as an empty list, the same as an empty array, even though equals treats
			// the two as different.
			if (this.federations == null) {
				buffer.append(Collections.EMPTY_LIST);
			} else {
				buffer.append(Arrays.asList(this.federations));
			}
		}
	}
}
