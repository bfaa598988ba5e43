using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named type whose values are the listed elements, each a value of the element type.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EnumerationType"})]
	public class EnumerationTypeImpl : AbstractNamedTypeImpl, es.quatavan.welvinia.melbevan.common.model.EnumerationType
	{
		/// <summary>The type of the elements.</summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.Type type;

		/// <summary>The elements in order; the getter hands out this live list.</summary>
		protected internal java.util.List elements;

		/// <summary>Text description of this type.</summary>
		protected internal string textDescription;

		public EnumerationTypeImpl() : this(null, null)
		{
		}

		public EnumerationTypeImpl(string name, es.quatavan.welvinia.melbevan.common.model.Type type) : base(name)
		{
			setType(type);
			elements = NamedLists.create();
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Type getType()
		{
			return type;
		}

		public virtual void setType(es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			this.type = type;
		}

		public virtual java.util.List getElements()
		{
			return elements;
		}

		public virtual string getTextDescription()
		{
			return textDescription;
		}

		public virtual void setTextDescription(string textDescription)
		{
			this.textDescription = textDescription;
		}

		/// <summary>
		/// A value is valid when it is one of the elements.
		/// </summary>
		public override bool isValidValue(object value)
		{
			return elements.contains(value);
		}

		/// <summary>
		/// Parses the text with the element type and accepts the result only when it is one of
		/// the elements.
		/// </summary>
		public override object valueOf(string @string)
		{
			object value = (type != null) ? type.valueOf(@string) : @string;
			if (!isValidValue(value))
			{
				throw new es.quatavan.welvinia.melbevan.common.model.TypeFormatException(new java.lang.StringBuffer().append("'").append(@string).append("' is not an element of the enumeration type ").append(name).append(".").toString());
			}
			return value;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.EnumerationType && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.EnumerationType other = (es.quatavan.welvinia.melbevan.common.model.EnumerationType)@object;
				return ((type == null) ? other.getType() == null : java.lang.Object.instancehelper_equals(type, other.getType()))
					&& java.lang.Object.instancehelper_equals(elements, other.getElements());
			}
			return false;
		}

		public override int hashCode()
		{
			return base.hashCode() * 31 + java.lang.Object.instancehelper_hashCode(elements);
		}

		public override string toString()
		{
			return new java.lang.StringBuffer().append(name).append(java.lang.Object.instancehelper_toString(elements)).toString();
		}
	}
}
