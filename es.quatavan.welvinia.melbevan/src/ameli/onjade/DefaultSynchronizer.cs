using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Keeps a JADE element in step with its platform. An element synchronizes itself (the AID
	/// and URI of its JADE service) with the synchronizer of its platform, which records the
	/// elements that run there; once recorded, the element's own start runs, and a null URI
	/// withdraws it. Mirrors send their start, enter and exit requests through a synchronizer to
	/// the one they were given, which grants them while the element they name runs there.
	/// </summary>
	public class DefaultSynchronizer : java.lang.Object
	{
		protected internal DefaultElement element;
		protected internal string name;
		/// <summary>
		/// The synchronizer this one reports to; null for a platform's own.
		/// </summary>
		protected internal DefaultSynchronizer synchronizer;
		/// <summary>
		/// The elements synchronized here (name to URI), kept by a platform's synchronizer.
		/// </summary>
		protected internal java.util.Map synchronizedElements;
		protected internal Logger logger;

		public DefaultSynchronizer(object element, object synchronizer)
			: this(element, ((DefaultElement) element).getName(), synchronizer)
		{
		}

		public DefaultSynchronizer(object element, string name, object synchronizer)
		{
			this.element = (DefaultElement) element;
			this.name = name;
			this.synchronizer = (DefaultSynchronizer) synchronizer;
			synchronizedElements = java.util.Collections.synchronizedMap(new java.util.HashMap());
			logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
		}

		/// <summary>
		/// The synchronizer of the platform, at the root of the chain.
		/// </summary>
		public virtual DefaultSynchronizer getPlatformSynchronizer()
		{
			return synchronizer == null ? this : synchronizer.getPlatformSynchronizer();
		}

		/// <summary>
		/// Synchronizes the element: with a URI it is recorded at its platform and started, with
		/// none it is withdrawn. False means it was done; without an AID (no running JADE
		/// container) or, on a withdrawal, when the element wasn't recorded, it gives true.
		/// </summary>
		public virtual bool synchronize(object aid, string uri)
		{
			if (aid == null)
			{
				if (logger.isEnabledFor(Level.WARN))
				{
					logger.warn("Can't synchronize '" + name + "' without a JADE container.");
				}
				return true;
			}
			java.util.Map elements = getPlatformSynchronizer().synchronizedElements;
			if (uri == null)
			{
				return elements.remove(name) == null;
			}
			elements.put(name, uri);
			if (startSynchronized())
			{
				return false;
			}
			elements.remove(name);
			return true;
		}

		/// <summary>
		/// The element's own start once it is synchronized.
		/// </summary>
		protected internal virtual bool startSynchronized()
		{
			if (element is DefaultJADEFederation)
			{
				return ((DefaultJADEFederation) element).startSynchronized();
			}
			if (element is DefaultJADEEInstitution)
			{
				return ((DefaultJADEEInstitution) element).startSynchronized();
			}
			return true;
		}

		/// <summary>
		/// Tells if the named element runs here: recorded, or the platform element itself running.
		/// </summary>
		public virtual bool isSynchronized(string name)
		{
			return synchronizedElements.containsKey(name) || (name != null && name.Equals(element.getName()) && element.isRunning());
		}

		protected internal virtual bool request()
		{
			return synchronizer != null && synchronizer.getPlatformSynchronizer().isSynchronized(name);
		}

		public virtual bool enterRequestDispatch()
		{
			return request();
		}

		public virtual bool exitRequestDispatch()
		{
			return request();
		}

		public virtual bool startRequestPropagated()
		{
			return request();
		}

		public virtual bool enterRequestPropagated()
		{
			return request();
		}

		public virtual bool exitRequestPropagated()
		{
			return request();
		}
	}
}
