using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
using Property = es.quatavan.welvinia.melbevan.common.model.Property;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default event for dynamic actions.
/// 
/// Reification of the following fact:
/// 
/// UnblockAgentPropertiesEvent(properties, agent) :-
///    exists Property(properties)
///                   and Agent(agent)
/// </summary>

public class DefaultUnblockAgentPropertiesEvent : DefaultAgentEvent, UnblockAgentPropertiesEvent
{

		protected internal Property[] properties;

		public DefaultUnblockAgentPropertiesEvent(Property[] properties, AgentAttribute agent) : base(agent)
		{
			this.properties = properties;
		}


		/// <summary>
		/// Sorts copies of this event's array and the other event's array, so a comparison leaves
		/// the stored properties of both in their order. Property elements must be comparable. Null
		/// properties match only null, and a null event never matches.
		/// </summary>
		protected internal virtual bool equalsProperties(UnblockAgentPropertiesEvent @event)
		{
				if (this.properties == null)
				{
					return (@event != null && @event.getProperties() == null);
				}
			if (@event == null || @event.getProperties() == null || this.properties.Length != @event.getProperties().Length)
			{
					return false;
			}
			Property[] mine = (Property[])this.properties.Clone();
			java.util.Arrays.sort(mine);
			Property[] eProperties = (Property[])@event.getProperties().Clone();
			java.util.Arrays.sort(eProperties);
			return java.util.Arrays.equals(mine, eProperties);
		}

		public DefaultUnblockAgentPropertiesEvent()
		{
			this.properties = null;
		}

		public DefaultUnblockAgentPropertiesEvent(long timeStamp, Property[] properties, AgentAttribute agent) : base(timeStamp, agent)
		{
			this.properties = properties;
		}

		public virtual Property[] getProperties()
		{
			return this.properties;
		}

		public virtual void setProperties(Property[] properties)
		{
			this.properties = properties;
		}


		public override bool equals(object @object)
		{
			return (@object is UnblockAgentPropertiesEvent) && base.equals(@object) && this.equalsProperties((UnblockAgentPropertiesEvent) @object);
		}


		public override int hashCode()
		{
			// A null properties array adds nothing but still multiplies the base hash by 31.
			int result = base.hashCode();
			result = result * 31;
			// The element hashes are summed, so the order of the properties does not matter.
			if (this.properties != null)
			{
				foreach (Property property in this.properties)
				{
					if (property != null)
					{
						result = result + java.lang.Object.instancehelper_hashCode(property);
					}
				}
			}
			return result;
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append("UnblockAgentPropertiesEvent(properties:");
			// When properties is null nothing is written, so the output reads "properties:,
			// agent:...".
			if (this.properties != null)
			{
				sb.append(java.util.Arrays.asList(this.properties));
			}
			sb.append(", agent:");
			sb.append(this.agent);
			sb.append(", timeStamp:");
			sb.append(this.timeStamp);
			sb.append(")");
			return sb.toString();
		}
}
}
