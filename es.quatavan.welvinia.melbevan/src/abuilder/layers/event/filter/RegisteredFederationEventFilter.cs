/*
 * Matches a RegisteredFederationEvent only when its federation name equals the one held by the
 * filter, with a null name matching only a null one. The name is the filter's only state. equals,
 * hashCode and toString derive from it, so filters holding the same name are equal and hash alike.
 */
using System;
using RegisteredFederationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.RegisteredFederationEvent;
using MELBEVANEventFilter = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter;
using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.filter
{
	/// <summary> 
	/// Represents event filters which correspond to <code>RegisteredFederationEvents</code>.
	/// This filter checks that the federation matches and does not
	/// take into account other particularities of the events.
	/// </summary>
	public class RegisteredFederationEventFilter : java.lang.Object, MELBEVANEventFilter
	{
		/// <summary>
		/// Federation to match; the no-argument constructor leaves it null.
		/// </summary>
		protected internal String federation;
		
		//
		// Constructors.
		//
		
		public RegisteredFederationEventFilter() : this(null)
		{
		}
		
		public RegisteredFederationEventFilter(String federation)
		{
			setFederation(federation);
		}
		
		//
		// Setter and getter methods.
		//
		
		public virtual void setFederation(String federation)
		{
			this.federation = federation;
		}
		
		/// <summary>
		/// Null-safe comparison that backs equals; a null filter argument gives false, and two null
		/// names give true.
		/// </summary>
		public virtual bool equalsFederation(RegisteredFederationEventFilter filter)
		{
			if (filter == null)
				return false;
			if (federation == null)
				return (filter.getFederation() == null);
			return federation.Equals(filter.getFederation());
		}
		
		public virtual String getFederation()
		{
			return federation;
		}

        //
        // Overriden Object methods.
        //
        public override bool equals(Object object_Renamed)
        {
            // Return if the objects are identical.
            if (this == object_Renamed)
                return true;
            // The is test also accepts subclasses of this filter, which are then compared by
            // federation alone.
            if (object_Renamed is RegisteredFederationEventFilter)
            {
                RegisteredFederationEventFilter filter = (RegisteredFederationEventFilter)object_Renamed;
                return equalsFederation(filter);
            }
            return false;
        }

        public override int hashCode()
        {
            int result = 1;
            // Returns 31 for a null federation and 31 plus the name's hash otherwise.
            result = 31 * result;
            if (federation != null)
                result += java.lang.String.instancehelper_hashCode(federation);
            return result;
        }

        public override String toString()
        {
            return "RegisteredFederationEventFilter" + "(" + "federation: " + java.lang.String.valueOf(federation) + ")";
        }

        //
        // MELBEVANEventFilter methods.
        //

        public virtual bool apply(MELBEVANEvent event_Renamed)
        {
            // Only RegisteredFederationEvent instances can match; any other event type gives
            // false.
            if (event_Renamed is RegisteredFederationEvent)
			{
				RegisteredFederationEvent re_event = (RegisteredFederationEvent) event_Renamed;
				
				// A null filter name accepts only events that also report a null federation.
				if (federation == null)
					return (re_event.getFederation() == null);
				return federation.Equals(re_event.getFederation());
			}
            return false;
		}
	}
}
