/*
 * Base for arc actions that have a name, a list of constraints and a list of actions, with
 * equality defined over all three. equals first requires the named base to agree, then calls
 * equalsConstraints and equalsActions. Each of those compares two lists by size and by membership,
 * not by order. hashCode mixes in only the two list sizes, so objects that compare equal still
 * hash alike. The message and time-out actions extend equals and hashCode by calling these
 * versions first.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneArcAction"})]
	public abstract class SceneArcActionImpl : DefaultNamed, SceneArcAction, SceneTypeComponent, Named, Comparable
	{
		// Synchronized list created in the constructor. The getter hands out this live list, so
		// callers add constraints to it directly.
		protected internal List constraints;

		protected internal List actions;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 66, 137, 113, 145 })]
		protected internal SceneArcActionImpl(string name)
			: base(name)
		{
			// Both lists start empty with zero capacity and are wrapped so that single calls from
			// several threads are serialized. Iterating over them still needs a lock on the list.
			constraints = Collections.synchronizedList(new ArrayList(0));
			actions = Collections.synchronizedList(new ArrayList(0));
		}

		public virtual List getConstraints()
		{
			return constraints;
		}

		public virtual List getActions()
		{
			return actions;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 126, 132, 130, 177, 103, 247, 69 })]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is SceneArcAction && base.equals(obj))
			{
				SceneArcAction other = (SceneArcAction)obj;
				// Constraints are checked before actions, and the action check runs only if the
				// constraint check passes.
				return (this.equalsConstraints(other) ? 1 : 0) != 0 && (this.equalsActions(other) ? 1 : 0) != 0;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			138,
			135,
			101,
			104,
			174,
			101,
			104,
			174
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (constraints != null)
			{
				// Only the list sizes are hashed, since equality ignores order and does not count
				// duplicates.
				hash += constraints.size();
			}
			hash *= 31;
			if (actions != null)
			{
				hash += actions.size();
			}
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 92, 152, 162, 108, 109 })]
		protected internal virtual bool equalsConstraints(SceneArcAction sceneArcAction)
		{
			// Equal sizes plus every own element being found in the other list count as equal. For
			// example, [a, a, b] against [a, b, b] has size 3 on both sides and leaves nothing
			// after removal, so it returns true.
			if (constraints.size() != sceneArcAction.getConstraints().size())
			{
				return false;
			}
			// removeAll empties this copy. Running it on the field itself would delete this
			// object's constraints.
			ArrayList remaining = new ArrayList(constraints);
			remaining.removeAll(sceneArcAction.getConstraints());
			return remaining.isEmpty();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 115, 152, 162, 108, 109 })]
		protected internal virtual bool equalsActions(SceneArcAction sceneArcAction)
		{
			// Same size-then-membership test as equalsConstraints, applied to the action lists.
			if (actions.size() != sceneArcAction.getActions().size())
			{
				return false;
			}
			ArrayList remaining = new ArrayList(actions);
			remaining.removeAll(sceneArcAction.getActions());
			return remaining.isEmpty();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 55, 135 })]
		protected internal SceneArcActionImpl()
			: this(null)
		{
		}

		// Lets .NET sorting and comparers use the same compareTo as the Java side.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return this.compareTo(obj);
		}
	}
}
