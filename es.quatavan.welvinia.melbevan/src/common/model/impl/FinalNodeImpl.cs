using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;

	/// <summary> Implementation of FinalNode.java: the named, described node where agents leave the performative structure.
	/// It equals only another final node with the same name and description.</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.FinalNode"})]
	public class FinalNodeImpl:DefaultNamedAndDescribable, FinalNode
	{
		public FinalNodeImpl():this(null)
		{
		}

		public FinalNodeImpl(System.String name):base(name)
		{
		}

		public override bool equals(System.Object @object)
		{
			return @object is FinalNode && base.equals(@object);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object other)
		{
			return compareTo(other);
		}
	}
}
