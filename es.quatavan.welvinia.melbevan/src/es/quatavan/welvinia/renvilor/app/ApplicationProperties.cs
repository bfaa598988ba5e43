/*
 * Holds application settings as a string-keyed map that notifies java.beans listeners when a value
 * changes. put stores the value through the base map and then fires a property change named after
 * the key, carrying the old and new values. Listeners can watch a single key or all keys. clear
 * first sets each key to null so listeners hear of every removal, and only then empties the map.
 */
namespace es.quatavan.welvinia.renvilor.app
{

	using Level = org.apache.log4j.Level;
	using Logger = org.apache.log4j.Logger;

	using JCL_PropertyChangeListener = java.beans.PropertyChangeListener;
	using JCL_PropertyChangeSupport  = java.beans.PropertyChangeSupport;

	using HashSet = java.util.HashSet;
	using Iterator = java.util.Iterator;

	[System.Serializable]
	public class ApplicationProperties : StringMapWrapper
	{

		private const long serialVersionUID = 1L;
		protected internal JCL_PropertyChangeSupport support;

		public virtual void addPropertyChangeListener(string key, JCL_PropertyChangeListener listener)
		{
			support.addPropertyChangeListener(key, listener);
		}

		public virtual void removePropertyChangeListener(string key, JCL_PropertyChangeListener listener)
		{
			support.removePropertyChangeListener(key, listener);
		}

		/// <summary>
		/// @see java.util.Map#put(java.lang.Object, java.lang.Object) </summary>
		public override object put(string key, object value)
		{
			object old = base.put(key, value);
			// Fires only on a real change. The same reference or an equal value is skipped; for
			// example, replacing "a" with an equal "a" sends nothing.
			if (old != value && (old == null || !old.Equals(value)))
			{
				// A failing listener is logged rather than rethrown, so the new value stays stored
				// and put still returns the old one.
				try
				{
					support.firePropertyChange(key, old, value);
				}
				catch (System.Exception e)
				{
					Logger logger = Logger.getLogger(this.getClass());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Could not inform about the modification of the property '" + key + "', because :'" + e.Message + "'",e);
					}
				}
			}
			return old;
		}

		public ApplicationProperties() : base()
		{
			support = new JCL_PropertyChangeSupport(this);
		}

		protected ApplicationProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		public virtual void addPropertyChangeListener(JCL_PropertyChangeListener listener)
		{
			support.addPropertyChangeListener(listener);
		}

		public virtual void removePropertyChangeListener(JCL_PropertyChangeListener listener)
		{
			support.removePropertyChangeListener(listener);
		}

		public override void clear()
		{
			HashSet currentKeys = new HashSet(this.keySet());
			for (Iterator it = currentKeys.iterator();it.hasNext();)
			{
				string key = (string) it.next();
				put(key,(object) null);
			}
			base.clear();
		}
	}
}
