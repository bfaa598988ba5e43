namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Builds helper-layer events with every field unset, so callers fill them through setters
	/// afterwards.
	/// </summary>
	public class EInstitutionHelperEventFactoryImpl : EInstitutionHelperEventFactory
	{
		private static EInstitutionHelperEventFactory instance;

		/// <summary>
		/// Default factory constructor. Builds the instace.
		/// </summary>
		public EInstitutionHelperEventFactoryImpl() : base()
		{
		}

		/// <summary>
		/// Gets the one instance of the <code>EInstitutionHelperEventFactory</code>.
		/// </summary>
		/// <returns>The one instance of the factory</returns>
		public static EInstitutionHelperEventFactory getEInstitutionHelperEventFactory()
		{
			// Created on the first request. Later calls return the same factory object, but the
			// public constructor still allows separate instances.
			if (EInstitutionHelperEventFactoryImpl.instance == null)
			{
				EInstitutionHelperEventFactoryImpl.instance = new EInstitutionHelperEventFactoryImpl();
			}
			return EInstitutionHelperEventFactoryImpl.instance;
		}

		/// <summary>
		/// Create an <code>EnterEInstitutionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>EnterEInstitutionEvent</code> created.
		/// </returns>
		public virtual EnterEInstitutionEvent buildEnterEInstitutionEvent()
		{
			// A fresh event is built on every call and never shared. Its timestamp is the current
			// time in milliseconds, taken through the parameterless helper event constructor.
			return new EnterEInstitutionEventImpl();
		}

		/// <summary>
		/// Create an <code>EnterEInstitutionFailedEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>EnterEInstitutionFailedEvent</code> created.
		/// </returns>
		public virtual EnterEInstitutionFailedEvent buildEnterEInstitutionFailedEvent()
		{
			return new EnterEInstitutionFailedEventImpl();
		}

		/// <summary>
		/// Create an <code>EnteredEInstitutionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>EnteredEInstitutionEvent</code> created.
		/// </returns>
		public virtual EnteredEInstitutionEvent buildEnteredEInstitutionEvent()
		{
			return new EnteredEInstitutionEventImpl();
		}

		/// <summary>
		/// Create a <code>QueryElectronicInstitutionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>QueryElectronicInstitutionEvent</code> created.
		/// </returns>
		public virtual QueryElectronicInstitutionEvent buildQueryElectronicInstitutionEvent()
		{
			return new QueryElectronicInstitutionEventImpl();
		}

		/// <summary>
		/// Create a <code>CurrentElectronicInstitutionEvent</code> with no argument yet. 
		/// </summary>
		/// <returns>
		/// The <code>CurrentElectronicInstitutionEvent</code> created.
		/// </returns>
		public virtual CurrentElectronicInstitutionEvent buildCurrentElectronicInstitutionEvent()
		{
			return new CurrentElectronicInstitutionEventImpl();
		}
	}
}
