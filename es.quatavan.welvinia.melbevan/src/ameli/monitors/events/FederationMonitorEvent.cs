/*
 * Adds a federation name to a platform monitor event and folds it into equality, hashing and the
 * text form, each after the PlatformMonitorEvent version runs. Constructors set the name directly,
 * copy it from another event, or leave it null. setFederation can change it later, which also
 * changes the hash of an event already stored in a hash-based collection.
 */
using System;
using Jstring = System.String;
	
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	public class FederationMonitorEvent : PlatformMonitorEvent
	{
		virtual public Jstring getFederation()
		{
			return federation;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 25, 168, 135 })]
		public FederationMonitorEvent()
		{
			// Starts with no name, and equals and hashCode below treat null as a value of its own.
			federation = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 44, 170, 135 })]
		public FederationMonitorEvent(long timeStamp, Jstring platform, Jstring federation):base(timeStamp, platform)
		{
			this.federation = federation;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 61, 169, 135 })]
		public FederationMonitorEvent(Jstring platform, Jstring federation):base(platform)
		{
			this.federation = federation;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 76, 169, 99, 172 })]
		public FederationMonitorEvent(FederationMonitorEvent event_):base(event_)
		{
			// A null source copies nothing here, so federation stays null.
			if (event_ != null)
			{
				federation = event_.getFederation();
			}
		}

		virtual public void setFederation(Jstring federation)
		{
			this.federation = federation;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 115, 145, 103, 104, 173, 244, 69 })]
		public override bool equals(object object_)
		{
			// The base fields must match first, and the type test then keeps the cast below from
			// failing.
			if (base.equals(object_) && object_ is FederationMonitorEvent)
			{
				FederationMonitorEvent event_ = (FederationMonitorEvent) object_;
				// Two null names count as equal, and a null name never equals a set one.
				if (federation == null)
				{
					return (event_.getFederation()!= null?0:1) != 0;
				}
				// Compares case-sensitively through Java's String.equals, and a null on the other
				// side gives false.
				return java.lang.String.instancehelper_equals(federation, event_.getFederation());
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 75, 135, 101, 104, 174 })]
		public override int hashCode()
		{
			// Example: a base hash of 7 gives 7*31 = 217, and a set name then adds its string
			// hash, while a null name adds nothing.
			int hashCode = base.hashCode();
			hashCode = hashCode * 31;
			if (federation != null)
			{
				hashCode += java.lang.String.instancehelper_hashCode(federation);
			}
			return hashCode;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTableAttribute(new byte[] { 160, 96, 103, 108, 141 })]
		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			// A null name is written as the text "null" by StringBuffer.append.
			buffer.append("\n  federation:\t");
			buffer.append(federation);
		}
		
		protected internal Jstring federation;
	}
}
