/*
 * Matches any FederatedEInstitutionEvent whose institution name equals the one the filter holds,
 * ignoring every other field of the event. The name is the filter's only state. equals, hashCode
 * and toString are built from it, so filters with the same name are equal.
 */
using System;
using FederatedEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.FederatedEInstitutionEvent;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;
using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
	public class FederatedEInstitutionEventFilter : java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Institution to match. Null is a valid value that matches only events with a null
		/// institution, and it is what the no-argument constructor sets up.
		/// </summary>
		protected internal String eInstitution;
		
		//
		// Constructors.
		//
		
		public FederatedEInstitutionEventFilter() : this((String) null)
		{
		}
		
		public FederatedEInstitutionEventFilter(String eInstitution)
		{
			setEInstitution(eInstitution);
		}
		
		//
		// Setter and getter methods.
		//
		
		public virtual void setEInstitution(String eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		/// <summary>
		/// Null-safe name comparison that backs equals; a null filter argument is never equal.
		/// </summary>
		public virtual bool equalsEInstitution(FederatedEInstitutionEventFilter filter)
		{
			if (filter == null)
				return false;
			if (eInstitution == null)
				return (filter.getEInstitution() == null);
			return eInstitution.Equals(filter.getEInstitution());
		}
		
		public virtual String getEInstitution()
		{
			return eInstitution;
		}
		
		//
		// Overriden Object methods.
		//
		public override bool equals(Object object_Renamed)
		{
			// Return if the objects are identical.
			if ((System.Object) this == object_Renamed)
				return true;
			if (object_Renamed is FederatedEInstitutionEventFilter)
			{
				FederatedEInstitutionEventFilter filter = (FederatedEInstitutionEventFilter) object_Renamed;
				return equalsEInstitution(filter);
			}
			return false;
		}
		
		public override int hashCode()
		{
			int result = 1;
			// The result is 31 plus the name's string hash, or just 31 when the name is null.
			result = 31 * result;
			if (eInstitution != null)
				result += java.lang.String.instancehelper_hashCode(eInstitution);
			return result;
		}
		
		public override String toString()
		{
			return "FederatedEInstitutionEventFilter" + "(" + "eInstitution: " + java.lang.String.valueOf((Object) eInstitution) + ")";
		}
		
		//
		// MELBEVANEventFilter methods.
		//
		
		public virtual bool apply(MELBEVANEvent event_Renamed)
		{
			// Events of other types never match, whatever their institution.
			if (event_Renamed is FederatedEInstitutionEvent)
			{
				FederatedEInstitutionEvent fe_event = (FederatedEInstitutionEvent) event_Renamed;
				
				if (eInstitution == null)
					return (fe_event.getEInstitution() == null);
				return eInstitution.Equals(fe_event.getEInstitution());
			}
			return false;
		}
	}
}
