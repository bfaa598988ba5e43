using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;

	using Type = es.quatavan.welvinia.melbevan.common.model.Type;

    /// <summary> Implementation of Property.java</summary>
    [Implements(new System.String[] { "es.quatavan.welvinia.melbevan.common.model.Property" })]
	public partial class PropertyImpl:ListableNamedTypeImpl, Property
	{
		/// <summary> constructs a property from another
		/// 
		/// </summary>
		/// <param name="property">the source property
		/// </param>
		public PropertyImpl(Property property):this()
		{
			// A null source leaves the defaults set by the no-argument constructor: no name, not
			// required, not a list, no type and no default value.
			if (property != null)
			{
				setName(property.getName());
				setRequired(property.isRequired());
				setList(property.isList());
				// The type and default value are taken as the same objects as the source's, not
				// copies.
				setType(property.getType());
                setDefaultValue(property.getDefaultValue());
			}
		}

		/// <summary> constructs a basic property
		/// from its name
		/// 
		/// </summary>
		/// <param name="name">its name
		/// </param>
		public PropertyImpl(System.String name):this(name, false, false, null, null)
		{
		}

		/// <summary> constructs a basic property
		/// set the required value as false,
		/// non namespace, type, or param value
		/// 
		/// </summary>
		public PropertyImpl():this(null, false, false, null, null)
		{
		}

		/// <summary> constructs a basic property
		/// from its name and type
		/// 
		/// </summary>
		/// <param name="name">the name of the property
		/// </param>
		/// <param name="type">its type
		/// </param>
		public PropertyImpl(System.String name, Type type):this(name, false, false, type, null)
		{
		}

		/// <summary> checks if the object is equal to this
		/// 
		/// </summary>
		/// <param name="object">an Object to compare
		/// </param>
		/// <returns> true if the object is equal to this
		/// </returns>
		public override bool Equals(System.Object @object)
		{
			// Only the type check is added here; all field comparison comes from the base class,
			// and GetHashCode stays inherited to match it.
			if (@object is Property)
			{
				if (base.Equals(@object))
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
}
