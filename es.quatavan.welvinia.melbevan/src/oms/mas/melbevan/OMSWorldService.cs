/*
 * Keeps the current value of each world property in a synchronized map, which propertyValueChanged
 * overwrites and getProperty reads, giving null for a key never set. The profile built in the
 * constructor wraps this same instance, so whatever is set up through getWorldProfile reaches
 * these same values. The controllers and the queue publish service are only stored by their
 * setters.
 */
namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// The world of an OMS system as the institution sees it: the current values of the world
	/// properties. A change is recorded.
	/// </summary>
	public class OMSWorldService : java.lang.Object
	{
		protected internal java.util.Map properties;

		protected internal EventController eventController;

		protected internal PropertiesController propertiesController;

		protected internal OMSQueuePublishService omsQueuePublishService;

		protected internal OMSWorldServiceProfile profile;

		public OMSWorldService()
		{
			// Synchronized, so single reads and writes from different threads need no outside
			// lock.
			properties = java.util.Collections.synchronizedMap(new java.util.HashMap());
			profile = new OMSWorldServiceProfile(this);
		}

		public virtual object getProperty(string key)
		{
			return properties.get(key);
		}

		public virtual void propertyValueChanged(string key, object value)
		{
			// A later value for a key replaces the earlier one, with no check that it differs.
			properties.put(key, value);
		}

		public virtual OMSWorldServiceProfile getWorldProfile()
		{
			return profile;
		}

		public virtual void setEventController(EventController eventController)
		{
			this.eventController = eventController;
		}

		public virtual void setPropertiesController(PropertiesController propertiesController)
		{
			this.propertiesController = propertiesController;
		}

		public virtual void setOMSQueuePublishService(OMSQueuePublishService omsQueuePublishService)
		{
			this.omsQueuePublishService = omsQueuePublishService;
		}
	}
}
