using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Implementation of the events of agent interface action requests 
	/// (<see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedAgentInterfaceEvent"/>). 
	/// 
	/// </summary>
	public class FederatedAgentInterfaceEventImpl : FederatedEInstitutionEventImpl, FederatedAgentInterfaceEvent, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
	{
		protected internal AgentInterfaceEvent @event;
		
		/// <summary> 
		/// Constructs a new agent interface event. 
		/// </summary>
		public FederatedAgentInterfaceEventImpl(string eInstitution, AgentInterfaceEvent
			 @event) : base(eInstitution)
		{
			// The setter is virtual, so an override runs during construction.
			setAgentInterfaceEvent(@event);
		}
		
		public virtual void setAgentInterfaceEvent(AgentInterfaceEvent @event)
		{
			this.@event = @event;
		}
		
		/// <summary> 
		/// Check equality of agent interface event.
		/// </summary>
		/// <param name="event">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.AgentInterfaceEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both events have the same values for agent interface event. 
		/// </returns>
		public virtual bool equalsAgentInterfaceEvent(FederatedAgentInterfaceEvent @event
			)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.@event == null)
			{
				return ((object) @event.getAgentInterfaceEvent() == null);
			}
			else
			{
				// The wrapped event is compared through its own equals, so how deep the comparison
				// goes depends on the concrete type of that event.
				return java.lang.Object.instancehelper_equals(this.@event, @event.getAgentInterfaceEvent());
			}
		}
		
		/// <summary> 
		/// Create a new empty agent interface event. 
		/// </summary>
		public FederatedAgentInterfaceEventImpl() : this(null, null)
		{
		}
		
		/// <summary> 
		/// Create a new agent interface event with the given parameters.
		/// </summary>
		/// <param name="timeStamp">
		/// The time stamp of the event. The time stamp corresponds to the notification time. 
		/// </param>
		/// <param name="eInstitution">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionEvent"/> in which the event occured. 
		/// </param>
		/// <param name="event">
		/// The <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.AgentInterfaceEvent"/> that caused this event.
		/// </param>
		public FederatedAgentInterfaceEventImpl(long timeStamp, string eInstitution, AgentInterfaceEvent
			 @event) : base(timeStamp, eInstitution)
		{
			setAgentInterfaceEvent(@event);
		}
		
		/// <summary> 
		/// Return the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.AgentInterfaceEvent"/> 
		/// that caused this event.
		/// </summary>
		/// <returns>
		/// An <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.AgentInterfaceEvent"/>.
		/// </returns>
		public virtual AgentInterfaceEvent getAgentInterfaceEvent()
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
		/// True if the target object is an <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedAgentInterfaceEvent"/> and 
		/// both objects have the same value (same as Eclipse generated hashCode).
		/// </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The type test is against the interface, so any implementation of
			// FederatedAgentInterfaceEvent can compare equal to this one.
			if (@object is FederatedAgentInterfaceEvent && base.equals(@object))
			{
				FederatedAgentInterfaceEvent other = (FederatedAgentInterfaceEvent
					) @object;
				return equalsAgentInterfaceEvent(other);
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
				// The hash goes through the wrapped event's own hashCode, which keeps it
				// consistent with the equals call used in equalsAgentInterfaceEvent.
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
			return new java.lang.StringBuilder().append("FederatedAgentInterfaceEvent(timeStamp:"
				).append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append
				(", agentInterfaceEvent:").append(this.@event).append(")").toString();
		}
	}
}
