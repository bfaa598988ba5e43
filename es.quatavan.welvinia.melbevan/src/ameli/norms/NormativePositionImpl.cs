/*
 * Holds a normative position: the addressee agents, the conversation context, the norm names and a
 * time stamp. The setters store references directly, so a caller that keeps the arrays can change
 * them afterwards. Equality needs the same time stamp and context and treats the two arrays as
 * unordered. hashCode sorts copies of the arrays so that element order does not change the hash
 * either. clone goes through the copy constructor, so the copy shares its arrays with the
 * original.
 */
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using ArrayList = java.util.ArrayList;
	using Arrays = java.util.Arrays;
	using Collections = java.util.Collections;
	using List = java.util.List;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;


	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition" })]
	public class NormativePositionImpl : java.lang.Object, NormativePosition, java.lang.Cloneable.__Interface
	{
			public virtual void setAddressees(AgentAttribute[] agents)
			{
				addressees = agents;
			}

			public virtual void setContext(ConversationAttribute context)
			{
				this.context = context;
			}

			public virtual void setNormNames(string[] normNames)
			{
				this.normNames = normNames;
			}

			public virtual void setTimeStamp(long timeStamp)
			{
				this.timeStamp = timeStamp;
			}

			// Copies each field through the getters of any NormativePosition. A null argument
			// leaves every field at its default, including a time stamp of 0 rather than the -1
			// that the no-argument constructor sets.
			[LineNumberTable(new byte[] { 105, 136, 131, 108, 108, 108, 172 })]
			public NormativePositionImpl(NormativePosition normativePosition)
			{
				// Check the arguments.
				if (normativePosition != null)
				{
					setAddressees(normativePosition.getAddressees());
					setContext(normativePosition.getContext());
					setNormNames(normativePosition.getNormNames());
					setTimeStamp(normativePosition.getTimeStamp());
				}
			}

			// Compares the addressees without regard to order. Two nulls match, one null does not,
			// the lengths must agree, and then every element of this array must occur in the
			// other. For example, [a, b] against [b, a] is equal, while [a, b] against [a, c]
			// leaves b behind and fails.
			protected internal virtual bool equalsAddressees(NormativePosition normPosition)
			{
				if (addressees == null)
				{
					return normPosition.getAddressees() == null;
				}
				AgentAttribute[] addresses = normPosition.getAddressees();
				// Check sizes.
				if (addresses == null || addressees.Length != addresses.Length)
				{
					return false;
				}
				ArrayList found = new ArrayList(java.util.Arrays.asList(addressees));
				found.removeAll(java.util.Arrays.asList(addresses));
				return found.isEmpty();
			}

			protected internal virtual bool equalsContext(NormativePosition normPosition)
			{
				if (context == null)
				{
					return normPosition.getContext() == null;
				}
				return context.equals(normPosition.getContext());
			}

			// Applies the same unordered test as for the addressees, using string equality on the
			// norm names.
			protected internal virtual bool equalsNormNames(NormativePosition normPosition)
			{
				if (normNames == null)
				{
					return normPosition.getNormNames() == null;
				}
				string[] names = normPosition.getNormNames();
				// Check sizes.
				if (names == null || this.normNames.Length != names.Length)
				{
					return false;
				}
				ArrayList found = new ArrayList(java.util.Arrays.asList(this.normNames));
				found.removeAll(java.util.Arrays.asList(names));
				return found.isEmpty();
			}

			// Class operations: 
			[LineNumberTable(new byte[] { 43, 136, 103, 103, 103, 136 })]
			public NormativePositionImpl()
			{
				setAddressees(null);
				setContext(null);
				setNormNames(null);
				setTimeStamp(-1L);
			}

			[LineNumberTable(new byte[] { 63, 136, 103, 103, 103, 139 })]
			public NormativePositionImpl(AgentAttribute[] addressees, ConversationAttribute context, string[] normNames)
			{
				setAddressees(addressees);
				setContext(context);
				setNormNames(normNames);
				// Stamps the position with the current time in milliseconds since the epoch.
				setTimeStamp(java.lang.System.currentTimeMillis());
			}

			[LineNumberTable(new byte[] { 87, 136, 103, 103, 103, 136 })]
			public NormativePositionImpl(AgentAttribute[] addressees, ConversationAttribute context, string[] normNames, long timeStamp)
			{
				setAddressees(addressees);
				setContext(context);
				setNormNames(normNames);
				setTimeStamp(timeStamp);
			}

			public virtual string[] getNormNames()
			{
				return normNames;
			}

			public virtual ConversationAttribute getContext()
			{
				return context;
			}

			public virtual AgentAttribute[] getAddressees()
			{
				return addressees;
			}

			public virtual long getTimeStamp()
			{
				return timeStamp;
			}

			[LineNumberTable(263)]
			public override object clone()
			{
				// The copy constructor reads this object's getters, which return the stored
				// arrays, so the clone shares them.
				return new NormativePositionImpl(this);
			}

			[LineNumberTable(new byte[] { 160, 165, 132, 130, 136, 103, 255, 15, 71 })]
			public override bool equals(object @object)
			{
				if (this == @object)
				{
					return true;
				}
				if (@object is NormativePosition)
				{
					NormativePosition normPosition = (NormativePosition) @object;
					// The time stamps must match exactly, so two positions with the same content
					// made at different moments are not equal.
					return timeStamp == normPosition.getTimeStamp() && equalsAddressees(normPosition) && equalsContext(normPosition) && equalsNormNames(normPosition);
				}
				return false;
			}

			[LineNumberTable(new byte[] { 161, 33, 99, 152, 101, 136, 145, 102, 169, 101, 136, 174, 101, 136, 113, 102, 169 })]
			public override int hashCode()
			{
				int identity = 31;
				int prime = identity;
				// Long.hashCode folds the high and low words together, so the -1 time stamp of the
				// no-argument constructor hashes to 0. Such an object with no other fields gives
				// 31, then 961, 29791 and finally 923521.
				identity = prime + new java.lang.Long(timeStamp).hashCode();
				identity *= 31;
				ArrayList list;
				if (addressees != null)
				{
					list = new ArrayList(java.util.Arrays.asList(addressees));
					// Sorts a copy, so the stored array keeps its order. Sorting needs the
					// elements to be mutually comparable and non-null, or sort throws.
					java.util.Collections.sort(list);
					identity += list.hashCode();
				}
				identity *= 31;
				if (context != null)
				{
					identity += context.hashCode();
				}
				identity *= 31;
				if (normNames != null)
				{
					list = new ArrayList(java.util.Arrays.asList(normNames));
					java.util.Collections.sort(list);
					identity += list.hashCode();
				}
				return identity;
			}

			[LineNumberTable(new byte[] { 161, 69, 102, 140, 136, 178, 108, 141, 136, 178, 108, 141, 140 })]
			public override string toString()
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				stringBuffer.append("NormativePosition:\n\t addressees:");
				// A null array is left out of the text, while a null context prints as null.
				if (addressees != null)
				{
					stringBuffer.append(java.util.Arrays.asList(addressees));
				}
				stringBuffer.append("\n\t context:");
				stringBuffer.append(context);
				if (normNames != null)
				{
					stringBuffer.append(java.util.Arrays.asList(normNames));
				}
				stringBuffer.append("\n\t timeStamp:");
				stringBuffer.append(timeStamp);
				stringBuffer.append("\n");
				return stringBuffer.toString();
			}

		// Attributes: 
		protected internal AgentAttribute[] addressees;
		protected internal ConversationAttribute context;
		protected internal string[] normNames;
		// Holds milliseconds from the three-argument constructor, -1 from the no-argument one, or
		// any value passed to the four-argument one.
		protected internal long timeStamp;
	}
}
