/*
 * Records agents exiting a sub performative structure, reusing the entered-agents base for the
 * time stamp, action, state and players and adding a list of protocol properties. Equality treats
 * that list as an unordered collection in which duplicates count. The hash sums element hashes, so
 * lists that compare equal also hash equally.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{

	public class DefaultExitedSubPerformativeStructureEvent : DefaultEnteredAgentsEvent, ExitedSubPerformativeStructureEvent
	{

		protected internal java.util.List protocolProperties;

		public DefaultExitedSubPerformativeStructureEvent(long timeStamp, EnterAgentsEvent action, java.util.List protocolProperties) : base(timeStamp, action, null, action.getAgents())
		{
			this.protocolProperties= protocolProperties;
		}

		/// <summary>
		/// Null equals only null; otherwise the sizes must match, then sorted copies are compared
		/// element by element, so [b, a] equals [a, b] while [a, a, b] does not equal [a, b, b].
		/// Collections.sort uses natural ordering, so the elements must be mutually comparable.
		/// </summary>
		public virtual bool equalsProtocolProperties(ExitedSubPerformativeStructureEvent @event)
		{
			if (protocolProperties == null)
			{
				if (@event.getProtocolProperties() != null)
				{
					return false;
				}
			}
			else
			{
				if (@event.getProtocolProperties() == null || protocolProperties.size() != @event.getProtocolProperties().size())
				{
					return false;
				}

				// Sorting copies leaves both events' stored lists in their original order.
				java.util.ArrayList otherProperties = new java.util.ArrayList(@event.getProtocolProperties());
				java.util.ArrayList thisProperties = new java.util.ArrayList(this.protocolProperties);

				java.util.Collections.sort(thisProperties);
				java.util.Collections.sort(otherProperties);
				return thisProperties.equals(otherProperties);
			}
			return true;
		}

		public DefaultExitedSubPerformativeStructureEvent()
		{
			protocolProperties = null;
		}

		public DefaultExitedSubPerformativeStructureEvent(EnterAgentsEvent action, java.util.List protocolProperties) : base(action, null, action.getAgents())
		{
			this.protocolProperties = protocolProperties;
		}

		/// <summary>
		/// Unlike the other constructors, this one keeps the source's state instead of passing
		/// null; the source's action is cast to EnterAgentsEvent.
		/// </summary>
		public DefaultExitedSubPerformativeStructureEvent(EnteredAgentsEvent @event, java.util.List protocolProperties) : base(@event.getTimeStamp(), (EnterAgentsEvent) @event.getAction(), @event.getState(), @event.getPlayers())
		{
			this.protocolProperties = protocolProperties;
		}

		public virtual java.util.List getProtocolProperties()
		{
			return protocolProperties;
		}

		public virtual void setProtocolProperties(java.util.List protocolProperties)
		{
			this.protocolProperties = protocolProperties;
		}

		public override bool equals(object @object)
		{
			// The property check runs only after the type test passes, so its cast cannot fail.
			if (!(@object is ExitedSubPerformativeStructureEvent) || !base.equals(@object) || !equalsProtocolProperties((ExitedSubPerformativeStructureEvent) @object))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes the properties by summing their element hashes, so the result does not depend on
		/// the order in which they are stored.
		/// </summary>
		public override int hashCode()
		{
			int result = base.hashCode();
			result *= 31;
			if (protocolProperties != null)
			{
				java.util.Iterator it = protocolProperties.iterator();
				while (it.hasNext())
				{
					object property = it.next();
					if (property != null)
					{
						result += java.lang.Object.instancehelper_hashCode(property);
					}
				}
			}
			return result;
		}

		public override string toString()
		{
			return "ExitedSubPerformativeStructureEvent" + "(" + "action:" + java.lang.String.valueOf(action) + ", " + "protocolProperties:" + java.lang.String.valueOf(protocolProperties) + ", " + "timeStamp: " + timeStamp + ")";
		}
	}

}
