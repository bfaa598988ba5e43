using System;
using System.Collections;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;
	using Propertyable = es.quatavan.welvinia.melbevan.common.model.Propertyable;
	
	/// <summary> Implementation of Propertyable.java</summary>
	[Implements(new System.String[]{"es.quatavan.welvinia.melbevan.common.model.Propertyable"})]
	public class PropertyableImpl:System.Object, Propertyable
	{
		public virtual java.util.List getProperties()
		{
			// The live synchronized list is returned, so callers' changes edit this object's
			// properties directly.
			return properties;
		}
		// collections
		protected internal java.util.List properties;
		
		/// <summary> constructs an empty list of properties. It creates empty collections.
		/// 
		/// </summary>
		public PropertyableImpl()
		{
			// A synchronized list, so single calls lock on the list itself, which getProperty
			// relies on when it locks.
			properties = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}

		/// <summary> compares properties.
		/// 
		/// </summary>
		/// <param name="propertyable">the other propertyable
		/// </param>
		/// <returns> true if properties are equal
		/// false otherwise
		/// </returns>
		protected internal virtual bool equalsProperties(Propertyable propertyable)
		{
			if (propertyable == null)
			{
				return false;
			}
			java.util.List otherProperties = propertyable.getProperties();
			if (properties == null)
			{
				return (otherProperties == null);
			}
			// Sizes are compared first, so lists of different lengths are rejected before any
			// copying.
			if (otherProperties == null || properties.size() != otherProperties.size())
			{
				return false;
			}
            // Each property there removes one equal property here, so [p, p] and [p, q] differ.
            java.util.ArrayList copy = new java.util.ArrayList(properties);
            java.util.Iterator iterator = otherProperties.iterator();
            while (iterator.hasNext())
            {
                if (!copy.remove(iterator.next()))
                {
                    return false;
                }
            }
            return copy.isEmpty();
		}

		/// <summary> gets a property by its name.
		/// It returns null if the property is not found.
		/// 
		/// </summary>
		/// <param name="name">the name of the property
		/// </param>
		/// <returns> the property associated with the given name,
		/// null it does not exist
		/// </returns>
		public virtual Property getProperty(System.String name)
		{
			// Every element is taken to be a non-null Property; a null entry throws when its name
			// is read.
			lock (properties)
			{
				int classCount = properties.size();
				for (int i = 0; i < classCount; i++)
				{
					Property property = (Property) properties.get(i);
					System.String pname = property.getName();
					// The reference test lets a null name match a property with a null name; the
					// first match wins.
					if ((name == (System.Object) pname) || (name != null && name.Equals(pname)))
					{
						return property;
					}
				}
			}
			return null;
		}


		/// <summary> checks if the objects are equals.
		/// 
		/// </summary>
		/// <param name="Object">the object to compare
		/// </param>
		/// <returns> true if object and this are equals
		/// false otherwise
		/// </returns>
		public override bool Equals(System.Object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is Propertyable)
			{
				return equalsProperties((Propertyable) @object);
			}
			return false;
		}

		/// <summary> calculates a hash code for this
		/// 
		/// </summary>
		/// <returns> a hash code
		/// </returns>
		public override int GetHashCode()
		{
			int hashCode = 1;
			hashCode *= 31;
            java.util.ArrayList lp;
			if (properties != null)
            {
                lp = new java.util.ArrayList(properties);
                // Sorting makes the hash ignore order like equalsProperties does; the properties
                // must be Comparable or sort throws.
                java.util.Collections.sort(lp);
                hashCode += lp.GetHashCode();
			}
			return hashCode;
		}
	}
}
