using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// Base of the named ontology types (data types, function types): the name, with equality,
	/// hashing and order by name as DefaultNamed gives them. Subclasses add the type's own checks.
	/// </summary>
	public abstract class AbstractNamedTypeImpl : DefaultNamed, es.quatavan.welvinia.melbevan.common.model.NamedType
	{
		protected internal AbstractNamedTypeImpl(string name) : base(name)
		{
		}

		protected internal AbstractNamedTypeImpl() : this(null)
		{
		}

		public abstract bool isValidValue(object value);

		public abstract object valueOf(string value);

		int global::System.IComparable.CompareTo(object other)
		{
			return this.compareTo(other);
		}
	}
}
