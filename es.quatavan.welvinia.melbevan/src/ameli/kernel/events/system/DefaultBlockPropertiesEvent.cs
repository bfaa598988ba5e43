/*
 * Asks the system to block a set of named properties of a conversation. The base holds the
 * conversation and time stamp, and the property names are added here. The names are compared as an
 * unordered collection, so equals and hashCode both ignore their order, while toString lists them
 * in stored order.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using java.lang;
	using java.util;

	public class DefaultBlockPropertiesEvent : DefaultConversationEvent, BlockPropertiesEvent, SystemActionEvent, ActionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, SystemEvent, ConversationEvent
	{
		/// <summary>
		/// The array is stored by reference, so the constructor, getter and setter share the same
		/// array with callers. May be null.
		/// </summary>
		protected internal string[] propertyNames;

		public DefaultBlockPropertiesEvent(string[] propertyNames, ConversationAttribute conversation)
			: base(conversation)
		{
			this.propertyNames = propertyNames;
		}

		/// <summary>
		/// Order-insensitive: {"x","y"} matches {"y","x"}. The sort below works on copies, so the
		/// stored arrays of both events keep their order.
		/// </summary>
		protected internal virtual bool equalsPropertyNames(BlockPropertiesEvent @event)
		{
			if (@event == null)
			{
				if (this.propertyNames == null)
				{
					return true;
				}
				return false;
			}
			string[] names = @event.getPropertyNames();
			if (this.propertyNames == null)
			{
				if (names == null)
				{
					return true;
				}
				return false;
			}
			// Equal length is checked before any copying, but it is not enough on its own.
			// {"a","a","b"} and {"a","b","b"} have the same length yet sort to different arrays,
			// so duplicates must match in count.
			if (names != null && this.propertyNames.Length == names.Length)
			{
				string[] mine = (string[])this.propertyNames.Clone();
				string[] other = (string[])names.Clone();
				java.util.Arrays.sort(mine);
				java.util.Arrays.sort(other);
				return java.util.Arrays.equals(mine, other);
			}
			return false;
		}

		public DefaultBlockPropertiesEvent()
		{
			this.propertyNames = null;
		}

		public DefaultBlockPropertiesEvent(long timeStamp, string[] propertyNames, ConversationAttribute conversation)
			: base(timeStamp, conversation)
		{
			this.propertyNames = propertyNames;
		}

		public virtual string[] getPropertyNames()
		{
			return this.propertyNames;
		}

		public virtual void setPropertyNames(string[] propertyNames)
		{
			this.propertyNames = propertyNames;
		}

		public override bool equals(object @object)
		{
			// Short-circuit order means the cast runs only after the type check, so the null-event
			// branch of equalsPropertyNames is never reached from here.
			return @object is BlockPropertiesEvent && base.equals(@object) && this.equalsPropertyNames((BlockPropertiesEvent)@object);
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.propertyNames != null)
			{
				// Element hashes are summed, so the name order does not affect the result.
				foreach (string name in this.propertyNames)
				{
					// A null element adds nothing, and an empty array ends with the same value as
					// a null array: base * 31. For base 2 and names hashing to 10 and 20, the
					// result is 62 + 30 = 92.
					hash += (name == null) ? 0 : java.lang.Object.instancehelper_hashCode(name);
				}
				return hash;
			}
			return hash;
		}

		public override string toString()
		{
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append("BlockPropertiesEvent(propertyNames:");
			// A null array leaves nothing after the label, giving "propertyNames:,
			// conversation:..."; otherwise the names appear as a bracketed list such as [x, y].
			if (this.propertyNames != null)
			{
				stringBuffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.propertyNames)));
			}
			stringBuffer.append(", conversation:");
			StringBuffer stringBuffer2 = stringBuffer.append(this.conversation).append(", timeStamp:").append(this.timeStamp).append(")");
			return stringBuffer2.toString();
		}
	}
}
