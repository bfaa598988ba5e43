/*
 * Holds a property name and its new value on top of the time-stamped institution event, and is the
 * base for the agent and conversation variants. Constructors go through the virtual setters.
 * equals, hashCode and toString combine the base result with both fields, and a null field matches
 * only another null.
 */
using System;

using java.lang;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	public class DefaultChangedPropertyEvent : DefaultEInstitutionEvent
	{
		protected internal string property;

		protected internal object value;

		public virtual string getProperty()
		{
			return property;
		}

		public virtual object getValue()
		{
			return value;
		}

		/// <summary>
		/// Uses the current time in milliseconds as the time stamp.
		/// </summary>
		public DefaultChangedPropertyEvent(string property, object value)
			: this(property, value, java.lang.System.currentTimeMillis())
		{
		}

		public DefaultChangedPropertyEvent(string property, object value, long time)
			: base(time)
		{
			// The setters are virtual, so an override in a subclass runs here, before the subclass
			// constructor body.
			setProperty(property);
			setValue(value);
		}

		public virtual void setProperty(string property)
		{
			this.property = property;
		}

		public virtual void setValue(object value)
		{
			this.value = value;
		}

		private bool equalsProperty(DefaultChangedPropertyEvent other)
		{
			if (property == null)
			{
				return other.getProperty() == null;
			}
			else
			{
				// Java string equality through the IKVM helper, so names compare by content, not
				// by reference.
				return java.lang.String.instancehelper_equals(property, other.getProperty());
			}
		}

		private bool equalsValue(DefaultChangedPropertyEvent other)
		{
			if (value == null)
			{
				return other.getValue() == null;
			}
			else
			{
				// Delegates to the value's own equals, whatever its type.
				return java.lang.Object.instancehelper_equals(value, other.getValue());
			}
		}

		public DefaultChangedPropertyEvent()
			: this(null, null)
		{
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (base.equals(@object) && (@object is DefaultChangedPropertyEvent))
			{
				DefaultChangedPropertyEvent otherEvent = (DefaultChangedPropertyEvent)@object;
				return equalsProperty(otherEvent) && equalsValue(otherEvent);
			}
			return false;
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			// Each field is folded in after a multiply by 31. Example: base hash 2, property hash
			// 5 and a null value give ((2*31)+5)*31 = 2077.
			hash *= 31;
			if (property != null)
			{
				hash += java.lang.String.instancehelper_hashCode(property);
			}
			hash *= 31;
			if (value != null)
			{
				hash += java.lang.Object.instancehelper_hashCode(value);
			}
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("DefaultChangedPropertyEvent [property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
		}
	}
}
