using es.quatavan.welvinia.melbevan.ameli.onevents;
using es.quatavan.welvinia.melbevan.ameli.onevents.services;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Institution of the JADE layer: it uses the JADE service of its federation's platform and
	/// synchronizes with the platform's synchronizer under its full name. Its managers (the
	/// kernel's, as the event layer runs them) publish on an in-process event service of its own.
	/// </summary>
	public abstract class DefaultJADEEInstitution : EInstitution
	{
		protected internal JADEService service;
		protected internal DefaultSynchronizer synchronizer;
		protected internal EInstitutionEventService events;

		public DefaultJADEEInstitution()
			: base()
		{
			events = new QueuePublishService();
		}

		public virtual JADEService getService()
		{
			if (service == null && federation is DefaultJADEFederation)
			{
				service = ((DefaultJADEFederation) federation).getService();
			}
			return service;
		}

		/// <summary>
		/// Null until the institution belongs to a federation of a JADE platform.
		/// </summary>
		public virtual DefaultSynchronizer getSynchronizer()
		{
			if (synchronizer == null && getService() != null)
			{
				synchronizer = new DefaultSynchronizer(this, getFullName(), ((DefaultJADEFederation) federation).getSynchronizer());
			}
			return synchronizer;
		}

		/// <summary>
		/// Once synchronized: the institution's services start (its monitors started with its
		/// managers).
		/// </summary>
		protected internal virtual bool startSynchronized()
		{
			startServices();
			return true;
		}
	}
}
