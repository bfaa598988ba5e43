namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Carries the requests of performances to the institution interface of their agent's
	/// institution controller, and their reports to the agent's monitor.
	/// </summary>
	public class PerformanceController : java.lang.Object
	{
		protected internal EInstitutionController controller;

		public PerformanceController(EInstitutionController controller)
		{
			this.controller = controller;
		}

		public virtual EInstitutionController getEInstitutionController()
		{
			return controller;
		}

		public virtual bool isMonitoring()
		{
			return controller != null && controller.isMonitoring();
		}

		/// <summary>
		/// Reports a user property of a performance to the monitor.
		/// </summary>
		public virtual void informToMonitor(Performance performance, string description, string value)
		{
			if (isMonitoring())
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.UserPropertyEvent @event = new es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.UserPropertyEvent(java.lang.System.currentTimeMillis(), performance, description, value);
				controller.getMonitor().informNewEvent(@event, performance, controller, false);
			}
		}
	}
}
