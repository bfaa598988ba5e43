/*
 * Factory for platform-helper events, reachable through a lazily created shared instance. Each
 * build method returns a fresh object made with its no-argument constructor, so callers get an
 * empty event and must set its fields. Nothing is cached except the factory itself.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	public class PlatformHelperEventFactoryImpl : java.lang.Object, PlatformHelperEventFactory
	{
		/// <summary>
		/// Shared factory, created on the first call to getPlatformHelperEventFactory and reused
		/// after that.
		/// </summary>
		private static PlatformHelperEventFactory instance;

		/// <summary>
		/// The constructor is public, so other instances can exist beside the shared one.
		/// </summary>
		public PlatformHelperEventFactoryImpl()
		{
		}

		/// <summary>
		/// The first call creates the instance and later calls return the same object. The null
		/// check and assignment run without any locking.
		/// </summary>
		public static PlatformHelperEventFactory getPlatformHelperEventFactory()
		{
			if (instance == null)
			{
				instance = new PlatformHelperEventFactoryImpl();
			}
			return instance;
		}

		/// <summary>
		/// This and each build method below allocate a new event on every call. Returned events are
		/// never shared between callers.
		/// </summary>
		public virtual EnterPlatformEvent buildEnterPlatformEvent()
		{
			return new EnterPlatformEventImpl();
		}

		public virtual EnterPlatformFailedEvent buildEnterPlatformFailedEvent()
		{
			return new EnterPlatformFailedEventImpl();
		}

		public virtual EnteredPlatformEvent buildEnteredPlatformEvent()
		{
			return new EnteredPlatformEventImpl();
		}

		public virtual ExitPlatformEvent buildExitPlatformEvent()
		{
			return new ExitPlatformEventImpl();
		}

		public virtual ExitPlatformFailedEvent buildExitPlatformFailedEvent()
		{
			return new ExitPlatformFailedEventImpl();
		}

		public virtual ExitedPlatformEvent buildExitedPlatformEvent()
		{
			return new ExitedPlatformEventImpl();
		}

		public virtual EnterRegisteredFederationEvent buildEnterRegisteredFederationEvent()
		{
			return new EnterRegisteredFederationEventImpl();
		}

		public virtual EnterRegisteredFederationFailedEvent buildEnterRegisteredFederationFailedEvent()
		{
			return new EnterRegisteredFederationFailedEventImpl();
		}

		public virtual EnteredRegisteredFederationEvent buildEnteredRegisteredFederationEvent()
		{
			return new EnteredRegisteredFederationEventImpl();
		}

		public virtual ExitRegisteredFederationEvent buildExitRegisteredFederationEvent()
		{
			return new ExitRegisteredFederationEventImpl();
		}

		public virtual ExitRegisteredFederationFailedEvent buildExitRegisteredFederationFailedEvent()
		{
			return new ExitRegisteredFederationFailedEventImpl();
		}

		public virtual ExitedRegisteredFederationEvent buildExitedRegisteredFederationEvent()
		{
			return new ExitedRegisteredFederationEventImpl();
		}

		public virtual AccessRegisteredFederationsEvent buildAccessRegisteredFederationsEvent()
		{
			return new AccessRegisteredFederationsEventImpl();
		}

		public virtual CurrentRegisteredFederationsEvent buildCurrentRegisteredFederationsEvent()
		{
			return new CurrentRegisteredFederationsEventImpl();
		}

		public virtual AccessRegisteredFederationEInstitutionsEvent buildAccessRegisteredFederationEInstitutionsEvent()
		{
			return new AccessRegisteredFederationEInstitutionsEventImpl();
		}

		public virtual CurrentRegisteredFederationEInstitutionsEvent buildCurrentRegisteredFederationEInstitutionsEvent()
		{
			return new CurrentRegisteredFederationEInstitutionsEventImpl();
		}

		/// <summary>
		/// The new event keeps whatever defaults its no-argument constructor sets; the caller fills
		/// in federation and name.
		/// </summary>
		public virtual EnterPlatformEInstitutionEvent buildEnterPlatformEInstitutionEvent()
		{
			return new EnterPlatformEInstitutionEventImpl();
		}

		public virtual EnterPlatformEInstitutionFailedEvent buildEnterPlatformEInstitutionFailedEvent()
		{
			return new EnterPlatformEInstitutionFailedEventImpl();
		}

		public virtual EnteredPlatformEInstitutionEvent buildEnteredPlatformEInstitutionEvent()
		{
			return new EnteredPlatformEInstitutionEventImpl();
		}

		public virtual PlatformAgentInterfaceEvent buildPlatformAgentInterfaceEvent()
		{
			return new PlatformAgentInterfaceEventImpl();
		}

		/// <summary>
		/// Returns an event whose federation, e-institution and nested event are all null,
		/// following its chained no-argument constructors.
		/// </summary>
		public virtual PlatformEInstitutionInterfaceEvent buildPlatformEInstitutionInterfaceEvent()
		{
			return new PlatformEInstitutionInterfaceEventImpl();
		}
	}
}
