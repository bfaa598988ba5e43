using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using ProtocolNode = es.quatavan.welvinia.melbevan.common.model.ProtocolNode;
	using TransitionToProtocolArc = es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc;
	using TransitionNode = es.quatavan.welvinia.melbevan.common.model.TransitionNode;

	/// <summary> Implementation of TransitionToProtocolArc.java: an arc from a transition to a
	/// protocol node, with the mode in which agents reach the protocol (new, one, some or all of
	/// its running instances).</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.TransitionToProtocolArc"})]
	public class TransitionToProtocolArcImpl:PerformativeStructureArcImpl, TransitionToProtocolArc
	{
		// Both ends are held by reference and may be null.
		protected internal TransitionNode sourceTransition;
		protected internal ProtocolNode targetProtocol;
		protected internal int destinationMode;

		/// <summary> constructs an empty transition to protocol arc into a NEW scene.</summary>
		public TransitionToProtocolArcImpl():this(null, null, null, null, TransitionToProtocolArc.__Fields.NEW)
		{
		}

		/// <summary> constructs a transition to protocol arc given only its name.</summary>
		public TransitionToProtocolArcImpl(System.String name):this(name, null, null, null, TransitionToProtocolArc.__Fields.NEW)
		{
		}

		public TransitionToProtocolArcImpl(System.String name, System.String description, TransitionNode source, ProtocolNode target, int destinationMode):base(name, description)
		{
			setSourceTransition(source);
			setTargetProtocol(target);
			setDestinationMode(destinationMode);
		}

		public virtual TransitionNode getSourceTransition()
		{
			return sourceTransition;
		}

		public virtual void setSourceTransition(TransitionNode node)
		{
			this.sourceTransition = node;
		}

		public virtual ProtocolNode getTargetProtocol()
		{
			return targetProtocol;
		}

		public virtual void setTargetProtocol(ProtocolNode node)
		{
			this.targetProtocol = node;
		}

		public virtual int getDestinationMode()
		{
			return destinationMode;
		}

		public virtual void setDestinationMode(int destinationMode)
		{
			this.destinationMode = destinationMode;
		}

		public override bool equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is TransitionToProtocolArc && base.equals(@object))
			{
				TransitionToProtocolArc arc = (TransitionToProtocolArc) @object;
				// Two arcs with no end at the same side count as having the same end.
				return destinationMode == arc.getDestinationMode()
					&& ((sourceTransition == null) ? arc.getSourceTransition() == null : java.lang.Object.instancehelper_equals(sourceTransition, arc.getSourceTransition()))
					&& ((targetProtocol == null) ? arc.getTargetProtocol() == null : java.lang.Object.instancehelper_equals(targetProtocol, arc.getTargetProtocol()));
			}
			return false;
		}

		public override int hashCode()
		{
			int hashCode = base.hashCode();
			hashCode *= 31;
			if (sourceTransition != null)
			{
				hashCode += java.lang.Object.instancehelper_hashCode(sourceTransition);
			}
			hashCode *= 31;
			if (targetProtocol != null)
			{
				hashCode += java.lang.Object.instancehelper_hashCode(targetProtocol);
			}
			return hashCode * 31 + destinationMode;
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object other)
		{
			return compareTo(other);
		}
	}
}
