/*
 * Decides whether an incoming event is the reply to one particular request to enter a federated
 * institution. apply accepts only failed-entry or entered events. It first compares the
 * institution name through equalsEInstitution and then the role, and two null values count as a
 * match. The stored request event, set through the constructor or the setter, is the filter's only
 * state. equals, hashCode and toString are all built on it, so two filters holding equal request
 * events compare equal.
 */
using System;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;
using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
using FederatedEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.FederatedEInstitutionEvent;
using EnterFederatedEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnterFederatedEInstitutionEvent;
using EnterFederatedEInstitutionFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnterFederatedEInstitutionFailedEvent;
using EnteredFederatedEInstitutionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnteredFederatedEInstitutionEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
	public class EnterFederatedEInstitutionReplyEventFilter : java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Request event whose replies are accepted; while it is null, apply rejects every event.
		/// </summary>
		protected internal EnterFederatedEInstitutionEvent enterEvent;
		
		//
		// Constructors.
		//
		
		public EnterFederatedEInstitutionReplyEventFilter() : this((EnterFederatedEInstitutionEvent) null)
		{
		}
		
		public EnterFederatedEInstitutionReplyEventFilter(EnterFederatedEInstitutionEvent enterEvent)
		{
			setEnterFederatedEInstitutionEvent(enterEvent);
		}
		
		public virtual void setEnterFederatedEInstitutionEvent(EnterFederatedEInstitutionEvent enterEvent)
		{
			this.enterEvent = enterEvent;
		}
		
		/// <summary>
		/// Two filters are equal when both hold null or when the held event's Equals accepts the
		/// other filter's event; a null filter argument is never equal.
		/// </summary>
		public virtual bool equalsEnterFederatedEInstitutionEvent(EnterFederatedEInstitutionReplyEventFilter filter)
		{
			if (filter == null)
				return false;
			if (enterEvent == null)
				return (filter.getEnterFederatedEInstitutionEvent() == null);
			return enterEvent.Equals((Object) (filter.getEnterFederatedEInstitutionEvent()));
		}
		
		public virtual EnterFederatedEInstitutionEvent getEnterFederatedEInstitutionEvent()
		{
			return enterEvent;
		}
		
		/// <summary>
		/// Compares institution names, with two null names matching each other; if no request is
		/// held, only a null event counts as a match.
		/// </summary>
		protected internal virtual bool equalsEInstitution(FederatedEInstitutionEvent event_Renamed)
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
			if (object_Renamed is EnterFederatedEInstitutionReplyEventFilter)
			{
				EnterFederatedEInstitutionReplyEventFilter filter = (EnterFederatedEInstitutionReplyEventFilter) object_Renamed;
				return equalsEnterFederatedEInstitutionEvent(filter);
			}
			return false;
		}
		
		public override int hashCode()
		{
			int result = 1;
			// 31 * 1 leaves 31, so a filter with no request hashes to 31 and one with a request
			// hashes to 31 plus the event's hash.
			result = 31 * result;
			if (enterEvent != null)
				result += enterEvent.GetHashCode();
			return result;
		}
		
		public override String toString()
		{
			return "EnterFederatedEInstitutionReplyEventFilter" + "(" + "enterEvent: " + java.lang.String.valueOf((Object) enterEvent) + ")";
		}
		
		
		//
		// MELBEVANEventFilter methods.
		//
		
		public virtual bool apply(MELBEVANEvent event_Renamed)
		{
			if (enterEvent == null)
				return false;
			
			if (event_Renamed is EnterFederatedEInstitutionFailedEvent || event_Renamed is EnteredFederatedEInstitutionEvent)
			{
				// The cast relies on both reply types being FederatedEInstitutionEvent; an event
				// of any other type reaching this line would throw InvalidCastException.
				FederatedEInstitutionEvent fe_event = (FederatedEInstitutionEvent) event_Renamed;
				
				// Check whether the institution matches.
				if (equalsEInstitution(fe_event))
				{
					String role = enterEvent.getRole();
					String eventRole;
					// The role is read through the concrete reply type rather than through the
					// FederatedEInstitutionEvent cast.
					if (event_Renamed is EnterFederatedEInstitutionFailedEvent)
					{
						EnterFederatedEInstitutionFailedEvent ffe_event = (EnterFederatedEInstitutionFailedEvent) event_Renamed;
						eventRole = ffe_event.getRole();
					}
					else
					{
                        EnteredFederatedEInstitutionEvent ffe_event = (EnteredFederatedEInstitutionEvent) event_Renamed;
						eventRole = ffe_event.getRole();
					}
					
					
					// A request with no role matches only replies with no role; for example,
					// request role "buyer" against reply role null gives false.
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
