using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Implementation of the federation helper events 
	/// (<see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederationHelperEvent"/>). 
	/// 
	/// </summary>
	public class FederationHelperEventImpl : MELBEVANEventImpl
	{
		/// <summary> 
		/// Constructs a new helper events about the e-institution.
		/// </summary>
		public FederationHelperEventImpl(long timeStamp) : base(timeStamp)
		{
		}
		
		/// <summary> 
		/// Create a new empty helper event about the federated artificial 
		/// institution.
		/// </summary>
		public FederationHelperEventImpl() : this(java.lang.System.currentTimeMillis())
		{
		}
		
		/// <summary> 
		/// Check object equality with another object. This is to compare if the event
		/// is the same, rather than the reference variable. 
		/// </summary>
		/// <param name="object">
		/// The object to compare against. 
		/// </param>
		/// <returns>
		/// True if the target object is an <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederationHelperEvent"/>
		/// and both objects have the same value (same as Eclipse generated hashCode). 
		/// </returns>
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// This class adds no fields, so equality reduces to the type check plus the base
			// comparison. The type test is against the interface FederationHelperEvent, which this
			// class does not implement itself, so a bare FederationHelperEventImpl only equals
			// itself by reference.
			if (!(@object is FederationHelperEvent) || !base.equals(@object))
			{
				return false;
			}
			return true;
		}
		
		/// <summary> 
		/// Return a textual representation of the target object (same as Eclipse 
		/// generated toString). 
		/// </summary>
		/// <returns>
		/// The textual representation. 
		/// </returns>
		public override string toString()
		{
			return new java.lang.StringBuilder().append("FederationHelperEvent(timeStamp:").append
				(this.timeStamp).append(")").toString();
		}
	}
}
