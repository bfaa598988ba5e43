/*
 * Models a transition of a performative structure as a named, described element with an integer
 * transition type. The type is OR when only a name, or nothing at all, is given.
 */
using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;

	/// <summary> Implementation of TransitionNode.java: a named, described transition of a
	/// performative structure with its type (or, and, orx).</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.TransitionNode"})]
	public class TransitionNodeImpl:DefaultNamedAndDescribable, TransitionNode
	{
		protected internal int transitionType;

		/// <summary> constructs an OR transition with no name.</summary>
		public TransitionNodeImpl():this(null)
		{
		}

		// Gives no description and the OR type; the no-argument constructor reaches this one with
		// a null name.
		public TransitionNodeImpl(System.String name):this(name, null, TransitionNode.__Fields.OR)
		{
		}

		public TransitionNodeImpl(System.String name, System.String description, int transitionType):base(name, description)
		{
			// The setter stores any int as it is, with no check against the known transition
			// constants.
			setTransitionType(transitionType);
		}

		public virtual int getTransitionType()
		{
			return transitionType;
		}

		public virtual void setTransitionType(int transitionType)
		{
			this.transitionType = transitionType;
		}

		public override bool equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			return @object is TransitionNode && base.equals(@object) && transitionType == ((TransitionNode) @object).getTransitionType();
		}

		public override int hashCode()
		{
			// The base hash times 31 plus the type: a base of 10 and a type of 2 give 312.
			return base.hashCode() * 31 + transitionType;
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object other)
		{
			return compareTo(other);
		}
	}
}
