namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Builds interface-layer events with all fields unset. Each build method returns a new object,
	/// so changing one event never affects another.
	/// </summary>
	public class EInstitutionInterfaceEventFactoryImpl : EInstitutionInterfaceEventFactory
	{
		/// <summary>
		/// Shared for as long as the class stays loaded. It is set once and never replaced or
		/// cleared here.
		/// </summary>
		private static EInstitutionInterfaceEventFactory instance;

		/// <summary>
		/// Gets the one instance of the <code>EInstitutionInterfaceEventFactory</code>.
		/// </summary>
		/// <returns>The one instance of the factory</returns>
		public static EInstitutionInterfaceEventFactory getEInstitutionInterfaceEventFactory()
		{
			// Created on the first request. Every later call returns the same object, but because
			// the constructor is public, other instances can still exist alongside it.
			if (EInstitutionInterfaceEventFactoryImpl.instance == null)
			{
				EInstitutionInterfaceEventFactoryImpl.instance = new EInstitutionInterfaceEventFactoryImpl();
			}
			return EInstitutionInterfaceEventFactoryImpl.instance;
		}

		/// <summary>
		/// Default factory constructor. Builds the instace.
		/// </summary>
		public EInstitutionInterfaceEventFactoryImpl() : base()
		{
		}

		/// <summary>
		/// Create a <code>AccessProtocolNodes</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>AccessProtocolNodes</code> created.
		/// </returns>
		public virtual AccessProtocolNodesEvent buildAccessProtocolNodesEvent()
		{
			// A new event on every call. The returned object belongs to the caller, and nothing
			// here keeps a reference to it.
			return new AccessProtocolNodesEventImpl();
		}

		/// <summary>
		/// Create a <code>AccessTransitionNodes</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>AccessTransitionNodes</code> created.
		/// </returns>
		public virtual AccessTransitionNodesEvent buildAccessTransitionNodesEvent()
		{
			return new AccessTransitionNodesEventImpl();
		}

		/// <summary>
		/// Create a <code>ExitFromSceneEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>ExitFromSceneEvent</code> created.
		/// </returns>
		public virtual ExitFromSceneEvent buildExitFromSceneEvent()
		{
			return new ExitFromSceneEventImpl();
		}

		/// <summary>
		/// Create a <code>MoveToProtocolNodes</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>MoveToProtocolNodes</code> created.
		/// </returns>
		public virtual MoveToProtocolNodesEvent buildMoveToProtocolNodesEvent()
		{
			return new MoveToProtocolNodesEventImpl();
		}

		/// <summary>
		/// Create a <code>MoveToTransitionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>MoveToTransitionEvent</code> created.
		/// </returns>
		public virtual MoveToTransitionEvent buildMoveToTransitionEvent()
		{
			return new MoveToTransitionEventImpl();
		}

		/// <summary>
		/// Create a <code>JoinToTransitionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>JoinToTransitionEvent</code> created.
		/// </returns>
		public virtual JoinToTransitionEvent buildJoinToTransitionEvent()
		{
			return new JoinToTransitionEventImpl();
		}

		/// <summary>
		/// Create a <code>SaySceneMessageEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>SaySceneMessageEvent</code> created.
		/// </returns>
		public virtual SaySceneMessageEvent buildSaySceneMessageEvent()
		{
			return new SaySceneMessageEventImpl();
		}

		/// <summary>
		/// Create a <code>StayAndGoSceneEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>StayAndGoSceneEvent</code> created.
		/// </returns>
		public virtual StayAndGoSceneEvent buildStayAndGoSceneEvent()
		{
			return new StayAndGoSceneEventImpl();
		}

		/// <summary>
		/// Create a <code>PossibleMessagesInSceneEventImpl</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>PossibleMessagesInSceneEventImpl</code> created.
		/// </returns>
		public virtual PossibleMessagesInSceneEvent buildPossibleMessagesInSceneEvent()
		{
			// The declared return type is the interface, so callers cannot depend on the concrete
			// class.
			return new PossibleMessagesInSceneEventImpl();
		}

		/// <summary>
		/// Create a <code>MoveToEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>MoveToEvent</code> created.
		/// </returns>
		public virtual MoveToEvent buildMoveToEvent()
		{
			// Same pattern as the other build methods: a new, empty event, typed by its interface.
			return new MoveToEventImpl();
		}
	}
}
