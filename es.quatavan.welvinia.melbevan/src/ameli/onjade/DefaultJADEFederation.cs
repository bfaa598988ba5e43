namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Federation of the JADE layer: it uses the JADE service of its platform and synchronizes
	/// with the platform's synchronizer under its full name.
	/// </summary>
	public abstract class DefaultJADEFederation : Federation
	{
		protected internal JADEService service;
		protected internal DefaultSynchronizer synchronizer;

		public DefaultJADEFederation()
			: base()
		{
		}

		public virtual JADEService getService()
		{
			if (service == null && platform is DefaultJADEPlatform)
			{
				service = ((DefaultJADEPlatform) platform).getService();
			}
			return service;
		}

		/// <summary>
		/// Null until the federation belongs to a JADE platform.
		/// </summary>
		public virtual DefaultSynchronizer getSynchronizer()
		{
			if (synchronizer == null && getService() != null)
			{
				synchronizer = new DefaultSynchronizer(this, getFullName(), ((DefaultJADEPlatform) platform).getSynchronizer());
			}
			return synchronizer;
		}

		/// <summary>
		/// Once synchronized: the federation's own start (monitors, services, institutions).
		/// </summary>
		protected internal virtual bool startSynchronized()
		{
			return base.start();
		}

		/// <summary>
		/// Stops the federation, then withdraws it from its platform's synchronizer.
		/// </summary>
		public override bool stop()
		{
			if (!base.stop())
			{
				return false;
			}
			getSynchronizer().synchronize(service.getAID(), null);
			return true;
		}
	}
}
