/*
 * Models a scene state: a named, describable node holding a list of input/output actions and flags
 * marking it as initial or final. Both flags start false and change only through their setters.
 * equals requires the base to agree, then compares the IO actions by size and membership (ignoring
 * order), and then compares both flags. hashCode adds the IO action count and the two flag hashes
 * to the base hash, so equal states hash alike. toString prints the name, flags and action list.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	[Implements(new[]{"es.quatavan.welvinia.melbevan.common.model.SceneState"})]
	public class SceneStateImpl : DefaultNamedAndDescribable, SceneState, SceneTypeComponent, Describable, Named, Comparable
	{
		// Live synchronized list returned by getIOActions, so callers add actions to it directly.
		protected internal List inOutActions;

		protected internal bool initialState;

		protected internal bool finalState;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 73, 137, 113, 103, 135 })]
		public SceneStateImpl(string name)
			: base(name)
		{
			inOutActions = Collections.synchronizedList(new ArrayList(0));
			initialState = false;
			finalState = false;
		}

		public virtual List getIOActions()
		{
			return inOutActions;
		}

		public virtual bool isInitialState()
		{
			return initialState;
		}

		public virtual void setInitialState(bool initialState)
		{
			this.initialState = initialState;
		}

		public virtual bool isFinalState()
		{
			return finalState;
		}

		public virtual void setFinalState(bool finalState)
		{
			this.finalState = finalState;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 110, 132, 130, 177, 103, 255, 11,
			70
		})]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj is SceneState && base.equals(obj))
			{
				SceneState other = (SceneState)obj;
				// IO actions are compared first, and the flag comparisons run only if they match.
				return this.equalsIOActions(other) && initialState == other.isInitialState() && finalState == other.isFinalState();
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 165, 135, 101, 104, 174, 101, 152,
			101, 152
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (inOutActions != null)
			{
				// Only the number of IO actions is hashed, since equality ignores their order
				// and does not count duplicates.
				hash += inOutActions.size();
			}
			hash *= 31;
			// Boolean hashes are 1231 for true and 1237 for false. So with base hash h, two IO
			// actions, initial true and final false, the result is ((h*31 + 2)*31 + 1231)*31 +
			// 1237.
			hash += new Boolean(initialState).hashCode();
			hash *= 31;
			hash += new Boolean(finalState).hashCode();
			return hash;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 187, 102, 108, 109, 108, 109, 108,
			109, 108, 141
		})]
		public override string toString()
		{
			StringBuffer buffer = new StringBuffer();
			buffer.append("\n SceneState '");
			buffer.append(name);
			buffer.append("':\n\t initial:");
			buffer.append(initialState);
			buffer.append("\n\t final:");
			buffer.append(finalState);
			buffer.append("\n\t IO actions: ");
			buffer.append(this.inOutActions);
			return buffer.toString();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 142, 152, 162, 108, 109
		})]
		protected internal virtual bool equalsIOActions(SceneState sceneState)
		{
			// Size check, then removal. A state with [a, b] equals one with [b, a]: both have two
			// entries, and removing the other's entries leaves nothing.
			if (inOutActions.size() != sceneState.getIOActions().size())
			{
				return false;
			}
			// Removing from a copy keeps this state's own list intact.
			ArrayList remaining = new ArrayList(inOutActions);
			remaining.removeAll(sceneState.getIOActions());
			return remaining.isEmpty();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 62, 135 })]
		public SceneStateImpl()
			: this(null)
		{
		}

		// Forwards .NET comparisons to compareTo.
		[HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return this.compareTo(obj);
		}
	}
}
