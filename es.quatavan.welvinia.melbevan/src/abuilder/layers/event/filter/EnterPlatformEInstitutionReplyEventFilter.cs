/*
 * Decides whether an incoming event is the reply to one particular request to enter a
 * platform-level institution. apply accepts only failed-entry or entered events. The reply's
 * federation, then its institution, then its role must equal those of the stored request, and two
 * nulls count as equal at each step. The stored request event is the filter's only state. equals
 * and hashCode derive from it, so filters holding equal requests are interchangeable as keys.
 */
using System;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;
using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
using PlatformEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.PlatformEInstitutionEvent;
using EnterPlatformEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnterPlatformEInstitutionEvent;
using EnterPlatformEInstitutionFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnterPlatformEInstitutionFailedEvent;
using EnteredPlatformEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnteredPlatformEInstitutionEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
	public class EnterPlatformEInstitutionReplyEventFilter : java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Request whose replies are accepted; while it is null, apply returns false for any event.
		/// </summary>
		protected internal EnterPlatformEInstitutionEvent enterEvent;
		
		//
		// Constructors.
		//
		
		public EnterPlatformEInstitutionReplyEventFilter() : this((EnterPlatformEInstitutionEvent) null)
		{
		}
		
		public EnterPlatformEInstitutionReplyEventFilter(EnterPlatformEInstitutionEvent enterEvent)
		{
			setEnterPlatformEInstitutionEvent(enterEvent);
		}
		
		public virtual void setEnterPlatformEInstitutionEvent(EnterPlatformEInstitutionEvent enterEvent)
		{
			this.enterEvent = enterEvent;
		}
		
		/// <summary>
		/// Two filters are equal when both hold null or when the held event's Equals accepts the
		/// other filter's event; a null filter argument is never equal.
		/// </summary>
		public virtual bool equalsEnterPlatformEInstitutionEvent(EnterPlatformEInstitutionReplyEventFilter filter)
		{
			if (filter == null)
				return false;
			if (enterEvent == null)
				return (filter.getEnterPlatformEInstitutionEvent() == null);
			return enterEvent.Equals((Object) (filter.getEnterPlatformEInstitutionEvent()));
		}
		
		public virtual EnterPlatformEInstitutionEvent getEnterPlatformEInstitutionEvent()
		{
			return enterEvent;
		}
		
		/// <summary>
		/// Federation comparison used by apply; two null names match each other, and with no
		/// request held only a null event matches.
		/// </summary>
		protected internal virtual bool equalsFederation(PlatformEInstitutionEvent event_Renamed)
		{
			if (enterEvent == null)
				return (event_Renamed == null);
			if (event_Renamed == null)
				return false;
			String federation = enterEvent.getFederation();
			if (federation == null)
				return (event_Renamed.getFederation() == null);
			return federation.Equals(event_Renamed.getFederation());
		}
		
		/// <summary>
		/// Same rule as equalsFederation, applied to institution names.
		/// </summary>
		protected internal virtual bool equalsEInstitution(PlatformEInstitutionEvent event_Renamed)
		{
			if (enterEvent == null)
				return (event_Renamed == null);
			if (event_Renamed == null)
				return false;
			String eInstitution = enterEvent.getEInstitution();
			if (eInstitution == null)
				return (event_Renamed.getEInstitution() == null);
			return eInstitution.Equals(event_Renamed.getEInstitution());
		}
		
		//
		// Overriden Object methods.
		//
		
		public override bool equals(Object object_Renamed)
		{
			// Return if the objects are identical.
			if ((System.Object) this == object_Renamed)
				return true;
			if (object_Renamed is EnterPlatformEInstitutionReplyEventFilter)
			{
				EnterPlatformEInstitutionReplyEventFilter filter = (EnterPlatformEInstitutionReplyEventFilter) object_Renamed;
				return equalsEnterPlatformEInstitutionEvent(filter);
			}
			return false;
		}
		
		public override int hashCode()
		{
			int result = 1;
			// With no request this returns 31; otherwise it returns 31 plus the request event's
			// hash.
			result = 31 * result;
			if (enterEvent != null)
				result += enterEvent.GetHashCode();
			return result;
		}
		
		public override String toString()
		{
			return "EnterPlatformEInstitutionReplyEventFilter" + "(" + "enterEvent: " + java.lang.String.valueOf((Object) enterEvent) + ")";
		}
		
		
		//
		// MELBEVANEventFilter methods.
		//
		
		public virtual bool apply(MELBEVANEvent event_Renamed)
		{
			if (enterEvent == null)
				return false;
			
			if (event_Renamed is EnterPlatformEInstitutionFailedEvent || event_Renamed is EnteredPlatformEInstitutionEvent)
			{
				PlatformEInstitutionEvent pe_event = (PlatformEInstitutionEvent) event_Renamed;
				
				// Check whether federation and institution match.
				if (equalsFederation(pe_event) && equalsEInstitution(pe_event))
				{
					String role = enterEvent.getRole();
					String eventRole;
					// The role is read through the concrete reply type, since the
					// PlatformEInstitutionEvent cast above serves only the federation and
					// institution checks.
					if (event_Renamed is EnterPlatformEInstitutionFailedEvent)
					{
						EnterPlatformEInstitutionFailedEvent ef_event = (EnterPlatformEInstitutionFailedEvent) event_Renamed;
						eventRole = ef_event.getRole();
					}
					else
					{
						EnteredPlatformEInstitutionEvent ef_event = (EnteredPlatformEInstitutionEvent) event_Renamed;
						eventRole = ef_event.getRole();
					}
					
					
					// Roles must match exactly and null matches only null; for example, request
					// role null and reply role null gives true.
					if (role == null)
						return (eventRole == null);
					return role.Equals(eventRole);
				}
				return false;
			}
			return false;
		}
	}
}
