using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// The world model of an electronic institution: a named, described component with properties.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.World"})]
	public class WorldImpl : DefaultNamedDescribableAndPropertyable, es.quatavan.welvinia.melbevan.common.model.World
	{
		public WorldImpl() : this(null)
		{
		}

		public WorldImpl(String name) : base(name)
		{
		}

		public override bool equals(object @object)
		{
			return @object is es.quatavan.welvinia.melbevan.common.model.World && base.equals(@object);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
