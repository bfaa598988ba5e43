/*
 * Reply event listing the eInstitutions of a platform's federation. It is not a
 * MELBEVANActionEvent, so LinkController.received passes it to the event controller. It can be
 * built from an AccessEInstitutionsEvent, taking over its base fields with a new timestamp.
 * equals, hashCode and appendProperties extend the base versions with the contents of the array.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events {
	public class CurrentAccessEInstitutionsEvent : FederationMonitorEvent {

		/// <summary>
		/// Stored by reference: the constructors, the copy constructor and the setter all share the
		/// caller's array rather than copying it.
		/// </summary>
		protected internal string[] eInstitutions;

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessEInstitutionsEvent(string platform, string federation, string[] eInstitutions)
			: base(platform, federation) {
			this.eInstitutions = eInstitutions;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessEInstitutionsEvent(AccessEInstitutionsEvent @event, string[] eInstitutions
			) : base(@event) {
			// Restamps with the current time, so the reply carries its own time instead of the
			// request's.
			this.timeStamp = java.lang.System.currentTimeMillis();
			this.eInstitutions = eInstitutions;
		}

		public virtual string[] getEInstitutions() {
			return this.eInstitutions;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessEInstitutionsEvent() {
			this.eInstitutions = null;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		public CurrentAccessEInstitutionsEvent(long timeStamp, string platform, string federation,
			string[] eInstitutions)
			: base(timeStamp, platform, federation) {
			this.eInstitutions = eInstitutions;
		}

		public CurrentAccessEInstitutionsEvent(CurrentAccessEInstitutionsEvent @event)
			: base(@event) {
			// This guard covers only this line; the null still reaches the base copy constructor.
			if (@event != null) {
				this.eInstitutions = @event.getEInstitutions();
			}
		}

		public virtual void setEInstitutions(string[] eInstitutions) {
			this.eInstitutions = eInstitutions;
		}

		/// <exception cref="java.lang.NullPointerException"></exception>
		/// <exception cref="java.lang.ClassCastException"></exception>
		public override bool equals(object @object) {
			if (base.equals(@object) && @object is es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent
				) {
				es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent other =
					(es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent) @object;
				// A null array equals only another null array; otherwise Arrays.equals compares
				// element by element in order, and it returns false against a null array.
				if (this.eInstitutions == null) {
					return other.getEInstitutions() == null;
				} else {
					return Arrays.equals(this.eInstitutions, other.getEInstitutions());
				}
			}
			return false;
		}

		public override int hashCode() {
			// Example: a base hash of 5 gives 155; a null array leaves 155, while an empty array
			// adds the empty list's hash of 1, giving 156.
			int value = base.hashCode() * 31;
			if (this.eInstitutions != null) {
				value += Arrays.asList(this.eInstitutions).hashCode();
			}
			return value;
		}

		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		protected internal override void appendProperties(StringBuffer buffer) {
			base.appendProperties(buffer);
			buffer.append("\n  eInstitutions:\t");
			// A null array prints as an empty list, so null and empty look the same in text even
			// though equals tells them apart.
			if (this.eInstitutions == null) {
				buffer.append(Collections.EMPTY_LIST);
			} else {
				buffer.append(Arrays.asList(this.eInstitutions));
			}
		}
	}
}
