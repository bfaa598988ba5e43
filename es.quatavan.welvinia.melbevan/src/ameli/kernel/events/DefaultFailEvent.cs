/*
 * Adds a reason to a result event for an action, so the failure carries why it happened; equality
 * and hashing include the reason after the base result.
 */
using java.lang;
using java.util;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	public class DefaultFailEvent : DefaultResultEvent, FailEvent
	{
		protected internal Reason reason;

		/// <summary>
		/// Leaves the action and time stamp to the base no-argument constructor.
		/// </summary>
		public DefaultFailEvent()
		{
			reason = null;
		}

		public DefaultFailEvent(ActionEvent action, Reason reason)
			: base(action)
		{
			this.reason = reason;
		}

		public DefaultFailEvent(long timeStamp, ActionEvent action, Reason reason)
			: base(timeStamp, action)
		{
			this.reason = reason;
		}

		public virtual Reason getReason()
		{
			return reason;
		}

		public virtual void setReason(Reason reason)
		{
			this.reason = reason;
		}

		public override bool equals(object @object)
		{
			// Accepts any FailEvent implementation; the reasons must both be null or be equal.
			if (!(@object is FailEvent) || !base.equals(@object))
			{
				return false;
			}
			Reason otherReason = ((FailEvent)@object).getReason();
			return (reason == null && otherReason == null) || (reason != null && reason.equals(otherReason));
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Here the reason is added before the multiply: base hash 4 and reason hash 6 give
			// (4+6)*31 = 310.
			if (reason != null)
			{
				hash += reason.hashCode();
			}
			hash *= 31;
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("FailEvent(action:").append(action).append(", reason: ").append(reason).append(", timeStamp: ").append(timeStamp).append(")").toString();
		}
	}
}
