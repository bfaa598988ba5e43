namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Platform of the JADE layer: it runs a JADE container through its service while it runs,
	/// and its synchronizer (built by the subclass at start) is the one its federations and
	/// institutions synchronize with.
	/// </summary>
	public abstract class DefaultJADEPlatform : Platform
	{
		protected internal JADEService service;
		protected internal object synchronizer;

		public DefaultJADEPlatform(JADEService service)
			: base()
		{
			this.service = service;
		}

		public DefaultJADEPlatform()
			: this(new JADEService())
		{
		}

		protected internal abstract object buildSynchronizer();

		public virtual JADEService getService()
		{
			return service;
		}

		public virtual DefaultSynchronizer getSynchronizer()
		{
			if (synchronizer == null)
			{
				synchronizer = buildSynchronizer();
			}
			return (DefaultSynchronizer) synchronizer;
		}

		/// <summary>
		/// Starts the JADE container, then the platform; without a container it doesn't start.
		/// </summary>
		public override bool start()
		{
			if (isRunning() || (!service.isRunning() && !service.startContainer()))
			{
				return false;
			}
			getSynchronizer();
			return base.start();
		}

		public override bool stop()
		{
			if (!base.stop())
			{
				return false;
			}
			service.stopContainer();
			return true;
		}
	}
}
