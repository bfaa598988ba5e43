/*
 * Failed-movement event that extends MovementEvent with a Reason and is tagged as a failure event.
 * It can be built from explicit fields, from the same fields stamped with the current clock, as a
 * copy, or from an existing movement event plus a reason. Equality, hashing and text output extend
 * the parent's versions by the reason.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class StayAndGoFailedEvent : MovementEvent, PerformanceMonitorEvent, MonitorEvent, MELBEVANEvent, MELBEVANFailedEvent
	{
		protected internal Reason reason;

		public StayAndGoFailedEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, string agent, ConversationAttribute scene, Reason reason) : 
			base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene)
		{
			this.reason = reason;
		}

		public virtual Reason getReason()
		{
			return this.reason;
		}

		public StayAndGoFailedEvent()
		{
			this.reason = null;
		}

		/// <summary>
		/// Same as the full constructor, but stamps the event with the current time in milliseconds
		/// since the epoch.
		/// </summary>
		public StayAndGoFailedEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, string agent, ConversationAttribute scene, Reason reason) : 
			this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene, reason)
		{
		}

		public StayAndGoFailedEvent(StayAndGoFailedEvent @event) : 
			base(@event)
		{
			// A null source is accepted and leaves the reason null.
			if (@event != null)
			{
				this.reason = @event.getReason();
			}
		}

		/// <summary>
		/// Copies the movement fields from the given event, then overwrites its timestamp with the
		/// current time, so the failure is dated when it is built rather than when the movement was
		/// recorded.
		/// </summary>
		public StayAndGoFailedEvent(MovementEvent @event, Reason reason) : 
			base(@event)
		{
			this.timeStamp = java.lang.System.currentTimeMillis();
			this.reason = reason;
		}

		public virtual void setReason(Reason reason)
		{
			this.reason = reason;
		}

		public override bool equals(object @object)
		{
			if (base.equals(@object) && @object is StayAndGoFailedEvent)
			{
				// The object is type-tested before the cast, so a base-equal movement event of
				// another type is not equal.
				StayAndGoFailedEvent stayAndGoFailedEvent = (StayAndGoFailedEvent)@object;
				// Two null reasons are equal; otherwise Reason.equals decides, and it receives the
				// other event's reason even when that is null.
				if (this.reason == null)
				{
					return stayAndGoFailedEvent.getReason() == null;
				}
				return this.reason.equals(stayAndGoFailedEvent.getReason());
			}
			return false;
		}

		public override int hashCode()
		{
			// A null reason adds nothing, so the hash is then 31 times the movement event's hash.
			int hash = base.hashCode() * 31;
			if (this.reason != null)
			{
				hash += this.reason.hashCode();
			}
			return hash;
		}

		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			// The reason is written after all movement properties.
			buffer.append("\n  reason:\t");
			buffer.append(this.reason);
		}
	}
}
