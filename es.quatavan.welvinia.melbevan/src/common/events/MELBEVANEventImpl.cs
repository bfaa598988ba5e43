/*
 * Gives each event a millisecond timestamp, taken from the current time unless one is passed in.
 * Equality, hashing and the text form all depend only on that timestamp.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.events {
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent"})]
	public class MELBEVANEventImpl : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Milliseconds value used for equality and hashing.
		protected internal long timeStamp;
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				35,
				136,
				135
			})]
		public MELBEVANEventImpl(long timeStamp)
		{
			// Goes through the virtual setter, so a subclass override of setTimeStamp runs before
			// the subclass constructor body.
			setTimeStamp(timeStamp);
		}
		
		public virtual void setTimeStamp(long timeStamp)
		{
			this.timeStamp = timeStamp;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				26,
				139
			})]
		public MELBEVANEventImpl() : this(global::java.lang.System.currentTimeMillis())
		{
		}
		
		public virtual long getTimeStamp()
		{
			return timeStamp;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(127)]
		public override bool equals(object @object)
		{
			// Any MELBEVANEvent with the same timestamp is equal, so two events created in the same
			// millisecond compare equal even if they are different types.
			return (!(@object is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) || timeStamp != ((global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) @object).getTimeStamp()) ? false : true;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(139)]
		public override int hashCode()
		{
			// Hashes only the timestamp, matching equals, so equal events share a hash.
			return new global::java.lang.Long(timeStamp).hashCode();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(149)]
		public override string toString()
		{
			// Example: a timestamp of 1000 gives "MELBEVANEvent(timeStamp: 1000)".
			return new global::java.lang.StringBuilder().append("MELBEVANEvent(timeStamp: ").append(timeStamp).append(")").toString();
		}
	}
}
