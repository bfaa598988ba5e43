using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Implementation of the events over an institution of the form E = (E_Ins, e) 
	/// where E_Ins is an instance of the e-institution... 
	/// 
	/// </summary>
	public class FederatedEInstitutionInterfaceEventImpl : FederatedEInstitutionEventImpl, FederatedEInstitutionInterfaceEvent, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
	{
		protected internal EInstitutionInterfaceEvent @event;
		
		/// <summary> 
		/// Constructs a new events about the e-institution.
		/// </summary>
		/// <param name="eInstitution">
		/// Identifier of the e-institution.
		/// </param>
		public FederatedEInstitutionInterfaceEventImpl(string eInstitution, EInstitutionInterfaceEvent
			 @event) : base(eInstitution)
		{
			// The setter is virtual, so an override runs during construction.
			setEInstitutionInterfaceEvent(@event);
		}
		
		public virtual void setEInstitutionInterfaceEvent(EInstitutionInterfaceEvent
			 @event)
		{
			this.@event = @event;
		}
		
		/// <summary> 
		/// Check equality of e-institution interface event 
		/// </summary>
		/// <param name="event">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EInstitutionInterfaceEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both events have the same value for e-institution interaface event. 
		/// </returns>
		public virtual bool equalsEInstitutionInterfaceEvent(FederatedEInstitutionInterfaceEvent
			 @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.@event == null)
			{
				return ((object) @event.getEInstitutionInterfaceEvent() == null);
			}
			else
			{
				// The wrapped event is compared through its own equals, and a null matches only a
				// null.
				return java.lang.Object.instancehelper_equals(this.@event, @event.getEInstitutionInterfaceEvent());
			}
		}
		
		/// <summary> 
		/// Create a new empty e-institution event. 
		/// </summary>
		public FederatedEInstitutionInterfaceEventImpl() : this(null, null)
		{
		}
		
		/// <summary> 
		/// Constructs a new event about the e-institution with the given
		/// parameters.
		/// </summary>
		/// <param name="timeStamp">
		/// The time stamp of the observation. The time stamp corresponds to
		/// the time notification time.
		/// </param>
		/// <param name="eInstitution">
		/// Identifier of the e-institution.
		/// </param>
		public FederatedEInstitutionInterfaceEventImpl(long timeStamp, string eInstitution
			, EInstitutionInterfaceEvent @event) : base(timeStamp, eInstitution)
		{
			setEInstitutionInterfaceEvent(@event);
		}
		
		/// <summary> 
		/// Return the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EInstitutionInterfaceEvent"/> 
		/// that caused this event.
		/// </summary>
		/// <returns>
		/// An <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EInstitutionInterfaceEvent"/>.
		/// </returns>
		public virtual EInstitutionInterfaceEvent getEInstitutionInterfaceEvent()
		{
			return this.@event;
		}
		
		/// <summary> 
		/// Check object equality with another object. This is to compare if the event
		/// is the same, rather than the reference variable. 
		/// </summary>
		/// <param name="object">
		/// The object to compare against. 
		/// </param>
		/// <returns>
		/// True if the target object is an <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionInterfaceEvent"/> and 
		/// both objects have the same value (same as Eclipse generated hashCode). 
		/// </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The inherited institution and time stamp must match before the wrapped event is
			// compared.
			if (@object is FederatedEInstitutionInterfaceEvent && base
				.equals(@object))
			{
				FederatedEInstitutionInterfaceEvent other = (FederatedEInstitutionInterfaceEvent
					) @object;
				return equalsEInstitutionInterfaceEvent(other);
			}
			else
			{
				return false;
			}
		}
		
		/// <summary> 
		/// Generate a hashcode with all the attributes (same as Eclipse generated hashCode).
		/// </summary>
		/// <returns>
		/// An <code>int</code> with the hashCode. 
		/// </returns>
		public override int hashCode()
		{
			int @base = base.hashCode();
			@base = @base * 31;
			if (this.@event != null)
			{
				// The wrapped event's own hash is used, so the hash stays in line with the
				// equality check above.
				@base = @base + java.lang.Object.instancehelper_hashCode(this.@event);
			}
			return @base;
		}
		
		/// <summary> 
		/// Return a textual representation of the target object (same as Eclipse generated toString). 
		/// </summary>
		/// <returns>
		/// The textual representation. 
		/// </returns>
		public override string toString()
		{
			return new java.lang.StringBuilder().append("FederatedEInstitutionInterfaceEvent(timeStamp:"
				).append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append
				(", eInstitutionInterfaceEvent:").append(this.@event).append(")").toString();
		}
	}
}
