/*
 * Base event carrying a millisecond time stamp, with value equality, hashing and a readable text
 * form built from it. Subclasses add fields by overriding appendProperties, which toString calls
 * between the short class name and the closing parenthesis.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	using System;


	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	[Implements( new string[] {"es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent"})]
	public class DefaultMonitorEvent : java.lang.Object, MonitorEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Milliseconds; the no-argument constructor takes the current clock from
		// System.currentTimeMillis.
		protected internal long timeStamp;

		public virtual long getTimeStamp()
		{
			return this.timeStamp;
		}

		// Appends one indented line; subclasses call the base first and then add their own lines.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 94, 108, 146})]
		protected internal virtual void appendProperties(StringBuffer buffer)
		{
            buffer.append("\n  time stamp:\t");
            buffer.append(Long.toString(timeStamp));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {28, 168, 139})]
		public DefaultMonitorEvent():
			base()
        {
            timeStamp = java.lang.System.currentTimeMillis();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {41, 168, 135})]
		public DefaultMonitorEvent(long timeStamp):
			base()
		{
            this.timeStamp = timeStamp;
        }

		// Copy constructor; with a null event the stamp keeps the long default of zero.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {54, 168, 99, 172})]
		public DefaultMonitorEvent(DefaultMonitorEvent @event):
			base()
        {
			if (@event != null)
			{
				timeStamp = @event.getTimeStamp();
            }
        }

        public virtual void setTimeStamp(long timeStamp)
        {
            this.timeStamp = timeStamp;
        }

		// Equal when the other object's class is this class or a subclass of it and the stamps
		// match. So a base event compared with a subclass event of the same stamp is equal, while
		// the reverse call returns false here.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {94, 131, 130, 147, 194})]
		public override bool equals(System.Object @object)
		{
			if (@object == null)
				return false;
            if (!java.lang.Object.instancehelper_getClass(this).isAssignableFrom(java.lang.Object.instancehelper_getClass(@object)))
                return false;
			return timeStamp == ((DefaultMonitorEvent) @object).getTimeStamp();
        }

		// Example: stamp 5 gives the class name's hash times 31 plus 5, since a Long's hash for a
		// small positive value is that value.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {119, 177, 101, 184})]
		public override int hashCode()
		{
            int hash = java.lang.String.instancehelper_hashCode(java.lang.Object.instancehelper_getClass(this).getName());
            hash *= 31;
            hash = hash + new Long(timeStamp).hashCode();
            return hash;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 75, 108, 119, 107, 104, 103, 108})]
		public override System.String toString()
		{
			System.String stringBuilder = java.lang.Object.instancehelper_getClass(this).getName();
            // Keeps only the part after the last dot, so a.b.DefaultMonitorEvent becomes
            // DefaultMonitorEvent; a name with no dot stays whole because lastIndexOf returns -1.
            stringBuilder = java.lang.String.instancehelper_substring(stringBuilder, java.lang.String.instancehelper_lastIndexOf(stringBuilder, '.') + 1, java.lang.String.instancehelper_length(stringBuilder));
            // For stamp 5 the result is "(DefaultMonitorEvent", then a line with two spaces, "time
            // stamp:", a tab and 5, then a closing line.
            StringBuffer stringBuffer = new StringBuffer("(");
            stringBuffer.append(stringBuilder);
            appendProperties(stringBuffer);
            stringBuffer.append("\n)\n");
            return stringBuffer.toString();
        }
	}
}
