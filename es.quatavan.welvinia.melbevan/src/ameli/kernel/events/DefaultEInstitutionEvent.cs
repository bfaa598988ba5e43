using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	/// <summary>
	/// Base of the institution events: a time stamp in milliseconds. Two events are equal when
	/// they are of the same class and have the same time stamp; subclasses add their fields.
	/// </summary>
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent" })]
	public class DefaultEInstitutionEvent : java.lang.Object, EInstitutionEvent
	{
		protected internal long timeStamp;

		/// <summary>
		/// With no time stamp given, the current time in milliseconds is used.
		/// </summary>
		public DefaultEInstitutionEvent() : this(java.lang.System.currentTimeMillis())
		{
		}

		public DefaultEInstitutionEvent(long timeStamp)
		{
			this.timeStamp = timeStamp;
		}

		public virtual long getTimeStamp()
		{
			return timeStamp;
		}

		public virtual void setTimeStamp(long timeStamp)
		{
			this.timeStamp = timeStamp;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object == null || @object.GetType() != GetType())
			{
				return false;
			}
			return timeStamp == ((EInstitutionEvent)@object).getTimeStamp();
		}

		public override int hashCode()
		{
			// The class name hash times 31, plus the time stamp hash.
			int hash = java.lang.String.instancehelper_hashCode(java.lang.Object.instancehelper_getClass(this).getName());
			hash *= 31;
			hash += new Long(timeStamp).hashCode();
			return hash;
		}

		public override string toString()
		{
			return new StringBuilder().append("EInstitutionEvent(timeStamp:").append(timeStamp).append(")").toString();
		}
	}
}
