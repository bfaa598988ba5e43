/*
 * Event that carries the array of federation names currently registered, with a timestamp held by
 * the base class. Equality and hashing treat the array as an unordered collection in which
 * duplicates count, so the same names in any order give equal events with the same hash, once the
 * base class's own equals also agrees. Every constructor stores the array through setFederations.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentRegisteredFederationsEvent" })]
	public class CurrentRegisteredFederationsEventImpl : PlatformHelperEventImpl, CurrentRegisteredFederationsEvent, PlatformHelperEvent, MELBEVANEvent
	{
		// Holds the caller's array itself, not a copy; null is allowed and is not equal to an
		// empty array.
		protected internal string[] federations;

		[LineNumberTable(new byte[] { 49, 136, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationsEventImpl(string[] federations)
		{
			setFederations(federations);
		}

		public virtual void setFederations(string[] federations)
		{
			this.federations = federations;
		}

		// Multiset comparison: each entry of the other array removes one equal entry from a copy
		// of this array, and the first failed removal returns false. Example: [x,y] against [y,x]
		// matches, but [x,x] against [x,y] fails on y.
		[LineNumberTable(new byte[] { 160, 80, 131, 130, 136, 205, 103, 131, 194, 99, 138, 194, 113, 134, 139, 226, 60, 230, 73 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsFederations(CurrentRegisteredFederationsEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Two null arrays match, while null never matches a non-null array.
			if (federations == null)
			{
				return @event.getFederations() == null;
			}
			string[] otherFederations = @event.getFederations();
			if (otherFederations == null)
			{
				return false;
			}
			int count = otherFederations.Length;
			if (count != federations.Length)
			{
				return false;
			}
			// Working on a copy keeps the stored array unchanged.
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList(global::java.util.Arrays.asList(federations));
			for (int i = 0; i < count; i++)
			{
				if (!arrayList.remove(otherFederations[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		[LineNumberTable(new byte[] { 39, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationsEventImpl()
			: this((string[])null)
		{
		}

		[LineNumberTable(new byte[] { 66, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationsEventImpl(long timeStamp, string[] federations)
			: base(timeStamp)
		{
			setFederations(federations);
		}

		public virtual string[] getFederations()
		{
			return federations;
		}

		[LineNumberTable(new byte[] { 110, 132, 130, 209, 167, 202 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The type check and the base comparison must both pass before the arrays are
			// compared.
			if (@object is CurrentRegisteredFederationsEvent && base.equals(@object))
			{
				CurrentRegisteredFederationsEvent currentRegisteredFederationsEvent = (CurrentRegisteredFederationsEvent)@object;
				return equalsFederations(currentRegisteredFederationsEvent);
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 132, 135, 101, 136, 113, 102, 169 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (federations != null)
			{
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList(global::java.util.Arrays.asList(federations));
				// Sorting the copy first makes the hash independent of order, in step with
				// equalsFederations; a null array adds nothing to base hash times 31.
				global::java.util.Collections.sort(arrayList);
				hash += arrayList.hashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[] { 160, 152, 98, 136, 177 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string text = null;
			if (federations != null)
			{
				// A null array leaves text null, which the builder prints as "null".
				text = global::java.util.Arrays.asList(federations).ToString();
			}
			return new global::java.lang.StringBuilder().append("CurrentRegisteredFederationsEvent(timeStamp:").append(timeStamp).append(", federations:")
				.append(text)
				.append(")")
				.toString();
		}
	}
}
