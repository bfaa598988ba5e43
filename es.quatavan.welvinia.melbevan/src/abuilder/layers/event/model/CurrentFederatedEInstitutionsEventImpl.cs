/*
 * Event value listing e-institutions as an array of strings on top of the federation-helper event
 * base and its time stamp. Equality checks identity, the event interface type and the base
 * equality. It then compares the string arrays as unordered collections in which repeats count.
 * The hash sorts a copy of the array, so it does not change with element order.
 */
using IKVM.Attributes;
using java.util;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new String[]{ "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentFederatedEInstitutionsEvent" })]
	public class CurrentFederatedEInstitutionsEventImpl:FederationHelperEventImpl, CurrentFederatedEInstitutionsEvent
	{
		protected internal string[] eInstitutions;

		[LineNumberTable(new byte[]{49, 136, 135})]
		public CurrentFederatedEInstitutionsEventImpl(string[] eInstitutions)
		{
			this.setEInstitutions(eInstitutions);
		}

		public virtual void setEInstitutions(string[] eInstitutions)
		{
			// Stores the caller's array, not a copy, so later changes to it show through equality,
			// hash and text.
			this.eInstitutions = eInstitutions;
		}

		[LineNumberTable(new byte[]{160, 80, 131, 130, 136, 205, 103, 131, 194, 99, 138, 194, 145, 134, 139, unchecked((byte)226), 60, unchecked((byte)230), 73})]
		public virtual bool equalsEInstitutions(CurrentFederatedEInstitutionsEvent @event
			)
		{
            if (@event == null)
			{
				return false;
			}
			if (this.eInstitutions == null)
			{
				// Null matches only null; an empty array is not equal to null.
				return (@event.getEInstitutions() != null ? 0 : 1) != 0;
			}
			string[] otherEInstitutions = @event.getEInstitutions();
			if (otherEInstitutions == null)
			{
				return false;
			}
			int length = otherEInstitutions.Length;
			// Unequal lengths return false before any copy is made.
			if (length != this.eInstitutions.Length)
			{
				return false;
			}
			// A copy is used up one match at a time. ["x","y","x"] against ["y","x","x"] removes
			// y, x and x in turn and leaves nothing, so the result is true. Against ["x","y","y"]
			// the second "y" is not found, and the result is false.
			ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])this.eInstitutions));
			for (int i = 0; i < length; i++)
			{
				if (!arrayList.remove((object)otherEInstitutions[i]))
				{
					return false;
				}
			}
			return arrayList.isEmpty();
		}

		[LineNumberTable(new byte[]{39, 135})]
		public CurrentFederatedEInstitutionsEventImpl():this((string[])null)
		{
		}

		[LineNumberTable(new byte[]{66, 105, 135})]
		public CurrentFederatedEInstitutionsEventImpl(long timeStamp, string[] eInstitutions
			):base(timeStamp)
		{
            this.setEInstitutions(eInstitutions);
		}

		public virtual string[] getEInstitutions()
		{
            return this.eInstitutions;
		}

		[LineNumberTable(new byte[]{110, 132, 130, 209, 167, 202})]
		public override bool equals(object @object)
		{
            if (System.Object.ReferenceEquals(this, @object))
			{
				return true;
			}
			if (@object is CurrentFederatedEInstitutionsEvent && base.equals(@object))
			{
				CurrentFederatedEInstitutionsEvent cast = (CurrentFederatedEInstitutionsEvent)@object;
				return this.equalsEInstitutions(cast);
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 133, 135, 101, 136, 113, 102, 169})]
		public override int hashCode()
		{
            int hash = base.hashCode();
			hash *= 31;
			if (eInstitutions != null)
			{
				// Strings sort in natural order, so arrays that differ only in order give the same
				// sorted list to hash.
				ArrayList arrayList = new ArrayList((Collection)Arrays.asList((object[])eInstitutions));
				Collections.sort((List)arrayList);
				hash += arrayList.GetHashCode();
			}
			return hash;
		}

		[LineNumberTable(new byte[]{160, 153, 98, 136, 177})]
		public override string toString()
		{
            string value = null;
			if (eInstitutions != null)
			{
				// The text shows the names as a bracketed, comma-separated list, or null when the
				// array is null.
				value = Arrays.asList((object[])eInstitutions).ToString();
			}
			return new java.lang.StringBuilder().append("CurrentFederatedEInstitutionsEvent(timeStamp:"
				).append(this.timeStamp).append(", eInstitutions:").append(value).append(")").
				ToString();
		}
	}
}
