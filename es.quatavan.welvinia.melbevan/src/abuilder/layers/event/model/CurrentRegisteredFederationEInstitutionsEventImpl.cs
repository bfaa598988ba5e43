/*
 * Event that pairs a federation name, held by the base class, with the array of e-institution
 * names currently registered in it. Equality and hashing treat that array as an unordered
 * collection in which duplicates count, so listing the same names in a different order gives an
 * equal event with the same hash. The federation and timestamp part is left to the base class's
 * equals and hashCode. Every constructor stores the array through setEInstitutions.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentRegisteredFederationEInstitutionsEvent" })]
	public class CurrentRegisteredFederationEInstitutionsEventImpl : RegisteredFederationEventImpl, CurrentRegisteredFederationEInstitutionsEvent, PlatformHelperEvent, MELBEVANEvent, RegisteredFederationEvent
	{
		// Holds the caller's array itself, not a copy, so later changes to that array show through
		// this event; null is allowed and is not equal to an empty array.
		protected internal string[] eInstitutions;

		[LineNumberTable(new byte[] { 55, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationEInstitutionsEventImpl(string federation, string[] eInstitutions)
			: base(federation)
		{
			setEInstitutions(eInstitutions);
		}

		public virtual void setEInstitutions(string[] eInstitutions)
		{
			this.eInstitutions = eInstitutions;
		}

		// Compares as a multiset: each entry of the other array must remove one equal entry from a
		// copy of this array. Example: [a,b,a] against [a,a,b] matches, but [a,a,b] against
		// [a,b,b] fails when the second b finds nothing left to remove.
		[LineNumberTable(new byte[] { 160, 90, 131, 130, 136, 205, 103, 131, 194, 99, 138, 194, 145, 134, 139, 226, 60, 230, 73 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsEInstitutions(CurrentRegisteredFederationEInstitutionsEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// Two null arrays match, while null never matches a non-null array, even an empty one.
			if (eInstitutions == null)
			{
				return @event.getEInstitutions() == null;
			}
			string[] otherEInstitutions = @event.getEInstitutions();
			if (otherEInstitutions == null)
			{
				return false;
			}
			int count = otherEInstitutions.Length;
			if (count != eInstitutions.Length)
			{
				return false;
			}
			// Removals work on this copy, so the stored array is never changed.
			global::java.util.ArrayList arrayList = new global::java.util.ArrayList(global::java.util.Arrays.asList(eInstitutions));
			for (int i = 0; i < count; i++)
			{
				if (!arrayList.remove(otherEInstitutions[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		[LineNumberTable(new byte[] { 40, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationEInstitutionsEventImpl()
			: this(null, null)
		{
		}

		[LineNumberTable(new byte[] { 74, 106, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CurrentRegisteredFederationEInstitutionsEventImpl(long timeStamp, string federation, string[] eInstitutions)
			: base(timeStamp, federation)
		{
			setEInstitutions(eInstitutions);
		}

		public virtual string[] getEInstitutions()
		{
			return eInstitutions;
		}

		[LineNumberTable(new byte[] { 120, 132, 130, 241, 69, 135, 202 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			// The type check and the base class's comparison must both pass before the arrays are
			// compared.
			if (@object is CurrentRegisteredFederationEInstitutionsEvent && base.equals(@object))
			{
				CurrentRegisteredFederationEInstitutionsEvent currentRegisteredFederationEInstitutionsEvent = (CurrentRegisteredFederationEInstitutionsEvent)@object;
				return equalsEInstitutions(currentRegisteredFederationEInstitutionsEvent);
			}
			return false;
		}

		[LineNumberTable(new byte[] { 160, 144, 135, 101, 136, 113, 102, 169 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Result is base hash times 31, plus the list hash only when the array is non-null.
			hash *= 31;
			if (eInstitutions != null)
			{
				global::java.util.ArrayList arrayList = new global::java.util.ArrayList(global::java.util.Arrays.asList(eInstitutions));
				// Sorting a copy makes the hash independent of element order, as
				// equalsEInstitutions is; without it, equal events listing names in different
				// orders could hash differently.
				global::java.util.Collections.sort(arrayList);
				hash += arrayList.hashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[] { 160, 164, 98, 136, 177 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			string text = null;
			// With a null array, text stays null and the builder prints it as "null".
			if (eInstitutions != null)
			{
				text = global::java.util.Arrays.asList(eInstitutions).ToString();
			}
			return new global::java.lang.StringBuilder().append("CurrentRegisteredFederationEInstitutionsEvent(timeStamp:").append(timeStamp).append(", federation:")
				.append(federation)
				.append(", eInstitutions:")
				.append(text)
				.append(")")
				.toString();
		}
	}
}
