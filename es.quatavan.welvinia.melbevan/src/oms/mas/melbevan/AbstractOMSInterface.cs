namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// Base of the OMS interfaces: keeps the OMS system, the initial values of the properties
	/// apart from their current values, and puts the initial values back through setProperty when
	/// reset.
	/// </summary>
	public abstract class AbstractOMSInterface : java.lang.Object, OMSInterface
	{
		protected internal OMSSystem omsSystem;

		protected internal java.util.Map initialProperties;

		protected internal java.util.Map properties;

		protected internal AbstractOMSInterface()
		{
			omsSystem = null;
			initialProperties = java.util.Collections.synchronizedMap(new java.util.HashMap());
			properties = java.util.Collections.synchronizedMap(new java.util.HashMap());
		}

		public virtual void setOMSSystem(OMSSystem omsSystem)
		{
			this.omsSystem = omsSystem;
		}

		public virtual object setInitialProperty(string key, object value)
		{
			initialProperties.put(key, value);
			return value;
		}

		public virtual object getInitialProperty(string key)
		{
			return initialProperties.get(key);
		}

		public virtual object setProperty(string key, object value)
		{
			properties.put(key, value);
			return value;
		}

		public virtual object getProperty(string key)
		{
			return properties.get(key);
		}

		/// <summary>
		/// Sets every initial value as the current value, through setProperty.
		/// </summary>
		protected internal virtual void applyInitialProperties()
		{
			object[] keys;
			lock (initialProperties)
			{
				keys = initialProperties.keySet().toArray();
			}
			foreach (object key in keys)
			{
				setProperty((string) key, initialProperties.get(key));
			}
		}

		public abstract bool initialize();

		public abstract bool shutdown();

		public virtual void reset()
		{
			applyInitialProperties();
		}

		public abstract void step();
	}
}
