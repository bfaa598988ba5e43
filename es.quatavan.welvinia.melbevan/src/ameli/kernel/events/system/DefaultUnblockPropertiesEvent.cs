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
		/// Sorts copies of this event's array and the other event's array, so comparing leaves the
		/// stored properties of both in their order. Elements must be comparable. Null properties
		/// match only null, and a null event never matches. Example: {b, a} against {a, b} is
		/// equal, and both arrays stay as they were.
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
			Property[] mine = (Property[])this.properties.Clone();
			java.util.Arrays.sort(mine);
			Property[] eProperties = (Property[])@event.getProperties().Clone();
			java.util.Arrays.sort(eProperties);
			return java.util.Arrays.equals(mine, eProperties);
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
