/*
 * Extends an agent action with a single source conversation and makes that source part of equality
 * and hashing. Construction stores the source through the virtual setter. equals checks identity,
 * then type and base equality, then the source. hashCode scales the base hash by 31 and adds the
 * source hash when a source is set.
 */
using IKVM.Attributes;


namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	// Referenced classes of package es.quatavan.welvinia.melbevan.ameli.norms:
	//            AgentActionImpl, SynchronizedMovementAction

	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.SynchronizedMovementAction" })]
	public class SynchronizedMovementActionImpl : AgentActionImpl, SynchronizedMovementAction
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source;

		public virtual void setSource(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source)
		{
			this.source = source;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 75, 136, 173 })]
		protected internal virtual bool equalsSource(SynchronizedMovementAction action)
		{
			// A null source matches only another null source.
			if (source == null)
			{
				return (action.getSource() == null ? 1 : 0) != 0;
			}
			else
			{
				// Otherwise the stored source's equals decides, and it receives the other source
				// even when that source is null.
				return source.equals(action.getSource());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 36, 136, 135 })]
		public SynchronizedMovementActionImpl()
		{
			// Stores null explicitly; because setSource is virtual, a subclass override runs
			// during construction.
			setSource(null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 53, 105, 135 })]
		protected internal SynchronizedMovementActionImpl(string agentName, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source) : base(agentName)
		{
			setSource(source);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 69, 105, 135 })]
		protected internal SynchronizedMovementActionImpl(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute source) : base(agent)
		{
			setSource(source);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSource()
		{
			return source;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 111, 132, 130, 177, 103, 202 })]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			else
			{
				// The object must be a SynchronizedMovementAction and pass the base check, so an
				// action of a different kind with the same agent is unequal.
				if (@object is SynchronizedMovementAction && base.equals(@object))
				{
					SynchronizedMovementAction action = (SynchronizedMovementAction)@object;
					return equalsSource(action);
				}
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 96, 135, 101, 104, 174 })]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Example: base hash 3 and source hash 10 give 3*31 = 93, plus 10 = 103. With no
			// source the result is 93.
			hash *= 31;
			if (source != null)
			{
				hash += source.hashCode();
			}
			return hash;
		}
		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			// Forwards .NET IComparable calls to the Java-style compareTo.
			return this.compareTo(other);
		}
	}
}
