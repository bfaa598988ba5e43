using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named, described ontology: the named types (data, function, enumeration and extended
	/// types) an institution talks about, each name defined once.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Ontology"})]
	public class OntologyImpl : DefaultNamedAndDescribable, es.quatavan.welvinia.melbevan.common.model.Ontology
	{
		/// <summary>The types (NamedType) in the order they were added; live list.</summary>
		protected internal java.util.List types;

		public OntologyImpl() : this(null)
		{
		}

		public OntologyImpl(String name) : base(name)
		{
			types = NamedLists.create();
		}

		public virtual java.util.List getTypes()
		{
			return types;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.NamedType getTypeByName(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.NamedType)NamedLists.find(types, name);
		}

		public virtual bool isDefined(String name)
		{
			return getTypeByName(name) != null;
		}

		/// <summary>
		/// True when this very type is in the ontology.
		/// </summary>
		public virtual bool isDefined(es.quatavan.welvinia.melbevan.common.model.NamedType type)
		{
			lock (types)
			{
				int count = types.size();
				for (int i = 0; i < count; i++)
				{
					if (types.get(i) == type)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Adds the type unless it is null or another type already has its name.
		/// </summary>
		/// <returns> whether the type was added </returns>
		public virtual bool addType(es.quatavan.welvinia.melbevan.common.model.NamedType type)
		{
			if (type == null)
			{
				return false;
			}
			lock (types)
			{
				if (isDefined(type.getName()))
				{
					return false;
				}
				return types.add(type);
			}
		}

		public virtual bool removeType(es.quatavan.welvinia.melbevan.common.model.NamedType type)
		{
			lock (types)
			{
				int count = types.size();
				for (int i = 0; i < count; i++)
				{
					if (types.get(i) == type)
					{
						types.remove(i);
						return true;
					}
				}
			}
			return false;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.Ontology && base.equals(@object))
			{
				return java.lang.Object.instancehelper_equals(types, ((es.quatavan.welvinia.melbevan.common.model.Ontology)@object).getTypes());
			}
			return false;
		}

		public override int hashCode()
		{
			return base.hashCode() * 31 + java.lang.Object.instancehelper_hashCode(types);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
