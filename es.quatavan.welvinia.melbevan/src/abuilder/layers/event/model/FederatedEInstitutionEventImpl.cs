using System;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Implementation of the federated events about the federated artificial institution 
	/// (<see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionEvent"/>). 
	/// 
	/// </summary>
	public class FederatedEInstitutionEventImpl : MELBEVANEventImpl, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
	{
		protected internal string eInstitution;
		
		/// <summary> 
		/// Constructs a new events about the e-institution.
		/// </summary>
		/// <param name="eInstitution">
		/// Identifier of the e-insti 
		/// </param>
		public FederatedEInstitutionEventImpl(string eInstitution)
		{
			// This constructor does not pass a time stamp, so the time stamp is whatever the base
			// default constructor sets.
			setEInstitution(eInstitution);
		}
		
		public virtual void setEInstitution(string eInstitution)
		{
			this.eInstitution = eInstitution;
		}
		
		/// <summary> 
		/// Check equality of institutions according to eInstitution parameter 
		/// </summary>
		/// <param name="event">
		/// A <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionEvent"/> to check against.
		/// </param>
		/// <returns>
		/// True if both prototypes have same the eInstitution attribute. 
		/// </returns>
		public virtual bool equalsEInstitution(FederatedEInstitutionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (this.eInstitution == null)
			{
				return ((object) @event.getEInstitution() == null);
			}
			else
			{
				// The institution identifier compares by string content, and a null matches only a
				// null.
				return this.eInstitution.Equals(@event.getEInstitution());
			}
		}
		
		/// <summary> 
		/// Create a new empty events about the artificial institution 
		/// </summary>
		public FederatedEInstitutionEventImpl() : this(null)
		{
		}
		
		/// <summary> 
		/// Constructs a new events about the artificial institution with the given 
		/// parameters. 
		/// </summary>
		/// <param name="timeStamp">
		/// The time stamp of the observation. The time stamp corresponds to the 
		/// time notification time. 
		/// </param>
		/// <param name="eInstitution">
		/// Identifier of the e-institution for which the event occures.
		/// </param>
		public FederatedEInstitutionEventImpl(long timeStamp, string eInstitution) : base
			(timeStamp)
		{
			setEInstitution(eInstitution);
		}
		
		/// <summary> 
		/// Return the identifier of the e-institution asociated to the event. 
		/// </summary>
		/// <returns>
		/// The e-institution identifier. 
		/// </returns>
		public virtual string getEInstitution()
		{
			return eInstitution;
		}
		
		/// <summary> 
		/// Check object equality with another object. This is to compare if the event
		/// is the same, rather than the reference variable. 
		/// </summary>
		/// <param name="object">
		/// The object to compare against. 
		/// </param>
		/// <returns>
		/// True if the target object is an <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionEvent"/> and 
		/// both objects have the same value (same as Eclipse generated hashCode). 
		/// </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The base check comes first, so two events for the same institution but with
			// different inherited state, such as the time stamp, are not equal.
			if (@object is FederatedEInstitutionEvent && base.equals(@object))
			{
				FederatedEInstitutionEvent other = (FederatedEInstitutionEvent
					) @object;
				return equalsEInstitution(other);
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
			// The hash is base * 31 plus the identifier's Java string hash, or plus 0 when there
			// is no identifier. This matches the content comparison in equalsEInstitution.
			int @base = base.hashCode();
			@base = @base * 31;
			if (eInstitution != null)
			{
				@base = @base + java.lang.String.instancehelper_hashCode(eInstitution);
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
			return new java.lang.StringBuilder().append("FederatedEInstitutionEvent(timeStamp:"
				).append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append
				(")").toString();
		}
	}
}
