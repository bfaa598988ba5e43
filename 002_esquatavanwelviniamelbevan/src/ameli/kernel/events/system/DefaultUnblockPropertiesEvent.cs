using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using Property = es.quatavan.welvinia.melbevan.common.model.Property;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
/// <summary>
/// Default event for dynamic actions.
/// 
/// Reification of the following fact:
/// 
/// UnblockPropertiesEvent(properties, conversation) :-
///    exists Property(properties)
///                   and psInstance(conversation)
/// </summary>
public class DefaultUnblockPropertiesEvent : DefaultConversationEvent, UnblockPropertiesEvent
{
		protected internal Property[] properties;
		public DefaultUnblockPropertiesEvent(Property[] properties, ConversationAttribute conversation) : base(conversation)
		{
			this.properties = properties;
		}

		/// <summary>
		/// Sorts this event's array and the other event's array in place, so comparing reorders the
		/// stored properties of both. Elements must be comparable. Null properties match only null,
		/// and a null event never matches. Example: {b, a} against {a, b} is equal, and both arrays
		/// end as {a, b}.
		/// </summary>
		protected internal virtual bool equalsProperties(UnblockPropertiesEvent @event)
		{
				if (this.properties == null)
				{
					return (@event != null && @event.getProperties() == null);
				}
			if (@event == null || @event.getProperties() == null || this.properties.Length != @event.getProperties().Length)
			{
					return false;
			}
			java.util.Arrays.sort(this.properties);
			Property[] eProperties = @event.getProperties();
			java.util.Arrays.sort(eProperties);
			return java.util.Arrays.equals(this.properties, eProperties);
		}


		public DefaultUnblockPropertiesEvent()
		{
			this.properties = null;
		}

		public DefaultUnblockPropertiesEvent(long timeStamp, Property[] properties, ConversationAttribute conversation) : base(timeStamp, conversation)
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
				return (@object is UnblockPropertiesEvent) && base.equals(@object) && this.equalsProperties((UnblockPropertiesEvent) @object);
		}

		public override int hashCode()
		{
			// A null properties array adds nothing but still multiplies the base hash by 31.
			int result = base.hashCode();
			result = result * 31;
			if (this.properties != null)
			{
				result = result + java.util.Arrays.asList(this.properties).GetHashCode();
			}
			return result;
		}

		public override string toString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append("UnblockPropertiesEvent(properties:");
			// When properties is null nothing is written, so the output reads "properties:,
			// conversation:...".
			if (this.properties != null)
			{
				sb.append(java.util.Arrays.asList(this.properties));
			}
			sb.append(", conversation:");
			sb.append(this.conversation);
			sb.append(", timeStamp:");
			sb.append(this.timeStamp);
			sb.append(")");
			return sb.toString();
		}
}
}
