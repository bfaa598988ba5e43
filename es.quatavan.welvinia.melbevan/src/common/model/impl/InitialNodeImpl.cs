using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;

	/// <summary> Implementation of InitialNode.java: the named, described node where agents enter the performative structure.
	/// It equals only another initial node with the same name and description.</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.InitialNode"})]
	public class InitialNodeImpl:DefaultNamedAndDescribable, InitialNode
	{
		public InitialNodeImpl():this(null)
		{
		}

		public InitialNodeImpl(System.String name):base(name)
		{
		}

		public override bool equals(System.Object @object)
		{
			return @object is InitialNode && base.equals(@object);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(System.Object other)
		{
			return compareTo(other);
		}
	}
}
