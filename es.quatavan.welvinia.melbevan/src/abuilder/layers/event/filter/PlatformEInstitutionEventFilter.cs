/*
 * Holds a federation name and an institution name, and matches a PlatformEInstitutionEvent only
 * when both names equal the event's, with null matching only null in each. The two names are
 * independent state, set by the constructor or the setters. equals requires both per-field
 * comparisons to pass and hashCode mixes both names, so two filters with the same pair are equal
 * and hash alike.
 */
using System;
using PlatformEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.PlatformEInstitutionEvent;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;
using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
	/// <summary> 
	/// Represents event filters which correspond to <code>PlatformEInstitutionEvent</code>.
	/// This filter checks that the federation and einstitution match and does not
	/// take into account other particularities of the events.
	/// </summary>
	public class PlatformEInstitutionEventFilter : java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Both fields may be null; the no-argument constructor leaves both null, so that filter
		/// matches only events with no federation and no institution.
		/// </summary>
		protected internal String federation;
		protected internal String eInstitution;
		
		//
		// Constructors.
		//
		
		public PlatformEInstitutionEventFilter() : this((String) null, (String) null)
		{
		}
		
		public PlatformEInstitutionEventFilter(String federation, String eInstitution)
		{
			setFederation(federation);
			setEInstitution(eInstitution);
		}
		
		//
		// Setter and getter methods.
		//
		
		public virtual void setFederation(String federation)
		{
			this.federation = federation;
		}
		
		public virtual void setEInstitution(String eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		/// <summary>
		/// Null-safe comparison of one field with another filter's; equals combines it with
		/// equalsEInstitution.
		/// </summary>
		public virtual bool equalsFederation(PlatformEInstitutionEventFilter filter)
		{
			if (filter == null)
				return false;
			if (federation == null)
				return (filter.getFederation() == null);
			return federation.Equals(filter.getFederation());
		}
		
		public virtual bool equalsEInstitution(PlatformEInstitutionEventFilter filter)
		{
			if (filter == null)
				return false;
			if (eInstitution == null)
				return (filter.getEInstitution() == null);
			return eInstitution.Equals(filter.getEInstitution());
		}
		
		public virtual String getFederation()
		{
			return federation;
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
			if (object_Renamed is PlatformEInstitutionEventFilter)
			{
				PlatformEInstitutionEventFilter filter = (PlatformEInstitutionEventFilter) object_Renamed;
				return (equalsFederation(filter) && equalsEInstitution(filter));
			}
			return false;
		}
		
		public override int hashCode()
		{
			int result = 1;
			// Uses the classic 31-multiplier combination. With both names null the result is 31 *
			// 31 = 961. A non-null federation adds its hash before the second multiplication, so
			// swapping the two names generally changes the hash.
			result = 31 * result;
			if (federation != null)
				result += java.lang.String.instancehelper_hashCode(federation);
			result = 31 * result;
			if (eInstitution != null)
				result += java.lang.String.instancehelper_hashCode(eInstitution);
			return result;
		}
		
		public override String toString()
		{
			return "PlatformEInstitutionEventFilter" + "(" + "federation: " + java.lang.String.valueOf((Object) federation) + "," + "eInstitution: " + java.lang.String.valueOf((Object) eInstitution) + ")";
		}
		
		//
		// MELBEVANEventFilter methods.
		//
		
		public virtual bool apply(MELBEVANEvent event_Renamed)
		{
			if (event_Renamed is PlatformEInstitutionEvent)
			{
				PlatformEInstitutionEvent pe_event = (PlatformEInstitutionEvent) event_Renamed;
				
				// Each side of the && is the same null-safe test written inline: either both names
				// are null, or the filter's name Equals the event's.
				if (((federation == null && pe_event.getFederation() == null) || (federation != null && federation.Equals(pe_event.getFederation()))) && ((eInstitution == null && pe_event.getEInstitution() == null) || (eInstitution != null && eInstitution.Equals(pe_event.getEInstitution()))))
					return true;
			}
			// Non-platform events and any mismatch fall through to false.
			return false;
		}
	}
}
