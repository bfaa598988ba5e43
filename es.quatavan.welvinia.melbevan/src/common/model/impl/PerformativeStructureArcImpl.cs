using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;

	/// <summary> Implementation of PerformativeStructureArc.java: a named, described arc of a
	/// performative structure with its agent conjunctions (the agents that may go along it).
	/// Base of both arc directions.</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc"})]
	public class PerformativeStructureArcImpl:DefaultNamedAndDescribable, PerformativeStructureArc
	{
		/// <summary>The agent conjunctions of the arc; the getter hands out this live list.</summary>
		protected internal java.util.List conjunctions;

		/// <summary> constructs an empty arc.</summary>
		public PerformativeStructureArcImpl():this(null, null)
		{
		}

		/// <summary> constructs an arc given only its name.</summary>
		public PerformativeStructureArcImpl(System.String name):this(name, null)
		{
		}

		/// <summary> constructs an arc given its name and its textual description.</summary>
		public PerformativeStructureArcImpl(System.String name, System.String description):base(name, description)
		{
			conjunctions = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		public virtual java.util.List getAgentConjunctions()
		{
			return conjunctions;
		}

		/// <summary> checks if the objects are equal: name, description and the agent
		/// conjunctions in the same order.</summary>
		public override bool equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is PerformativeStructureArc && base.equals(@object))
			{
				return java.lang.Object.instancehelper_equals(conjunctions, ((PerformativeStructureArc) @object).getAgentConjunctions());
			}
			return false;
		}

		public override int hashCode()
		{
			return base.hashCode() * 31 + java.lang.Object.instancehelper_hashCode(conjunctions);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object other)
		{
			return compareTo(other);
		}
	}
}
