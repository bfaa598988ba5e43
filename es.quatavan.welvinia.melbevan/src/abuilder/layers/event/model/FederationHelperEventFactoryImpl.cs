using System;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary> 
	/// Factory for building the instances of various types of federation helper events
	/// (see <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederationHelperEvent"/>).
	/// 
	/// </summary>
	public class FederationHelperEventFactoryImpl : java.lang.Object, FederationHelperEventFactory
	{
		/// <summary>
		/// The instance is created lazily on first request and then reused.
		/// </summary>
		private static FederationHelperEventFactory instance;
		
		/// <summary> 
		/// Gets the unique instance of the <code>FederationHelperEventFactory</code>
		/// </summary>
		/// <returns>
		/// The singleton instance of the FederationHelperEventFactory
		/// </returns>
		public static FederationHelperEventFactory getFederationHelperEventFactory()
		{
			// There is no locking, so concurrent first calls can each build an instance and the
			// last write wins. Every instance behaves the same because the factory holds no state.
			if (instance == null)
			{
				instance = new FederationHelperEventFactoryImpl();
			}
			return instance;
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederationEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnterFederationEvent
		/// </returns>
		public virtual EnterFederationEvent buildEnterFederationEvent()
		{
			// Each call returns a new default-constructed event. Callers fill in the fields
			// through the setters.
			return new EnterFederationEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederationFailedEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnterFederationFailedEvent
		/// </returns>
		public virtual EnterFederationFailedEvent buildEnterFederationFailedEvent()
		{
			return new EnterFederationFailedEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredFederationEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnteredFederationEvent
		/// </returns>
		public virtual EnteredFederationEvent buildEnteredFederationEvent()
		{
			return new EnteredFederationEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFederationEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the ExitFederationEvent
		/// </returns>
		public virtual ExitFederationEvent buildExitFederationEvent()
		{
			return new ExitFederationEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitFederationFailedEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the ExitFederationFailedEvent
		/// </returns>
		public virtual ExitFederationFailedEvent buildExitFederationFailedEvent()
		{
			return new ExitFederationFailedEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedFederationEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the ExitedFederationEvent
		/// </returns>
		public virtual ExitedFederationEvent buildExitedFederationEvent()
		{
			return new ExitedFederationEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederatedEInstitutionEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnterFederatedEInstitutionEvent
		/// </returns>
		public virtual EnterFederatedEInstitutionEvent buildEnterFederatedEInstitutionEvent
			()
		{
			return new EnterFederatedEInstitutionEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederatedEInstitutionFailedEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnterFederatedEInstitutionFailedEvent
		/// </returns>
		public virtual EnterFederatedEInstitutionFailedEvent buildEnterFederatedEInstitutionFailedEvent
			()
		{
			return new EnterFederatedEInstitutionFailedEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredFederatedEInstitutionEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the EnteredFederatedEInstitutionEvent
		/// </returns>
		public virtual EnteredFederatedEInstitutionEvent buildEnteredFederatedEInstitutionEvent
			()
		{
			return new EnteredFederatedEInstitutionEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.AccessFederatedEInstitutionsEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the AccessFederatedEInstitutionsEvent
		/// </returns>
		public virtual AccessFederatedEInstitutionsEvent buildAccessFederatedEInstitutionsEvent
			()
		{
			return new AccessFederatedEInstitutionsEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.CurrentFederatedEInstitutionsEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the CurrentFederatedEInstitutionsEvent
		/// </returns>
		public virtual CurrentFederatedEInstitutionsEvent buildCurrentFederatedEInstitutionsEvent
			()
		{
			return new CurrentFederatedEInstitutionsEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedAgentInterfaceEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the FederatedAgentInterfaceEvent
		/// </returns>
		public virtual FederatedAgentInterfaceEvent buildFederatedAgentInterfaceEvent()
		{
			// The event comes back with a null institution and a null wrapped event, so it must be
			// populated before equals or toString say anything useful.
			return new FederatedAgentInterfaceEventImpl();
		}
		
		/// <summary> 
		/// Build a new instance of the <see cref="es.quatavan.welvinia.melbevan.abuilder.layers.event.model.FederatedEInstitutionInterfaceEvent"/>.
		/// </summary>
		/// <returns>
		/// A new instance of the FederatedEInstitutionInterfaceEvent
		/// </returns>
		public virtual FederatedEInstitutionInterfaceEvent buildFederatedEInstitutionInterfaceEvent
			()
		{
			// The event comes back with a null institution and a null wrapped event, which must be
			// set before use.
			return new FederatedEInstitutionInterfaceEventImpl();
		}
		
		/// <summary> 
		/// Constructor
		/// </summary>
		public FederationHelperEventFactoryImpl()
		{
		}
	}
}
