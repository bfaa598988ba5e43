namespace es.quatavan.welvinia.melbevan.ameli.onjade
{

	public class JADEFederation : DefaultJADEFederation
	{
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public JADEFederation() : base()
		{
		}

		/// <summary>
		/// Starts the execution agent. Return if execution has been started.
		/// </summary>
		/// <returns> If the execution has been started. </returns>
		public override bool start()
		{
			DefaultSynchronizer synchronizer1 = getSynchronizer();
			if (running || synchronizer1 == null)
			{
				return false;
			}
			// Assigns and returns in one step; false from synchronize means success.
			return running = !(synchronizer1.synchronize(service.getAID(), service.getURI()));
		}
	}
}
