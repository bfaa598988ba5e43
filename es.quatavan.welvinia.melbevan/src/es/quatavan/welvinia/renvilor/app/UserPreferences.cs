/*
 * Keeps a string-keyed preference map whose put notifies listeners only when a stored value really
 * changes. There are two listener sets: a list of listeners told about every key, and a map from
 * each key to a list told only about that key. Both sets start null, are created on first
 * registration and go back to null once emptied. put passes the old and new value to
 * fireUserPreferenceChanged, which gathers both sets into one snapshot and sends each listener the
 * same event. Registration, removal and firing are synchronized on the instance.
 */
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using IKVM.Attributes;
	using java.util;
	using org.apache.log4j;

	[System.Serializable]
	public class UserPreferences : StringMapWrapper
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Listeners told about a change to any key; null while none is registered.
		/// </summary>
		[Signature("Ljava/util/List<Les/quatavan/welvinia/renvilor/app/UserPreferenceChangedListener;>;")]
		protected internal java.util.List listeners;
		/// <summary>
		/// Per-key listener lists; a key is present only while its list is non-empty, and the whole
		/// map is null when no key has listeners.
		/// </summary>
		[Signature("Ljava/util/Map<Ljava/lang/String;Ljava/util/List<Les/quatavan/welvinia/renvilor/app/UserPreferenceChangedListener;>;>;")]
		protected internal java.util.Map userPreferenceListeners;
		/// <summary>
		/// Registers a listener for one key and returns false only for a null key or listener. The
		/// same listener may be added more than once and is then notified once per registration.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] {160, 102, 134, 194, 136, 176, 204, 110, 202, 146, 131, 172, 174})]
		public virtual bool addUserPreferenceChangedListener(string key, UserPreferenceChangedListener listener)
		{
			if (key == null || listener == null)
			{
				return false;
			}
			object keyListeners;
			// First per-key registration: the map and this key's list are created together, so the
			// lookup below is not needed.
			if (userPreferenceListeners == null)
			{
				userPreferenceListeners = java.util.Collections.synchronizedMap(new java.util.HashMap());
				keyListeners = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
				userPreferenceListeners.put(key, ((java.util.List)keyListeners));
				return ((java.util.List)keyListeners).add(listener);
			}
			keyListeners = userPreferenceListeners.get(key);
			if (keyListeners == null)
			{
				keyListeners = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
				userPreferenceListeners.put(key, ((java.util.List)keyListeners));
			}
			return ((java.util.List)keyListeners).add(listener);
		}

		/// <summary>
		/// Builds a fresh target list on each call, global listeners first and then those of the
		/// key. A listener registered both ways therefore hears the change twice. The loop walks
		/// this copy with a size taken once. An exception from one listener is logged at error
		/// level, and the remaining listeners are still called.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
			{
				160, 208, 134, 136, 173, 136, 146, 131, 200, 103, 135, 234, 70, 139, 175, 252, 
				79, 226, 51, 130, 109, 142, 255, 43, 52, 235, 89
			})]
		protected internal virtual void fireUserPreferenceChanged(string key, object oldValue, object newValue)
		{
			object targets = new java.util.ArrayList();
			if (listeners != null)
			{
				((java.util.List)targets).addAll(listeners);
			}
			if (userPreferenceListeners != null)
			{
				java.util.List list = (java.util.List)userPreferenceListeners.get(key);
				if (list != null)
				{
					((java.util.List)targets).addAll(list);
				}
			}
			int size = ((java.util.List)targets).size();
			// No listener for this key: return before an event object is created.
			if (0 >= size)
			{
				return;
			}
			UserPreferenceChangedEvent e = new UserPreferenceChangedEvent(this, key, oldValue, newValue);
			for (int i = 0; i < size; i++)
			{
				UserPreferenceChangedListener l = (UserPreferenceChangedListener)((java.util.List)targets).get(i);
				try
				{
					l.userPreferenceChanged(e);
				}
				catch (Exception t)
				{
					Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error(new java.lang.StringBuilder().append("The listener '").append(l).append("' could not be informed about '").append(e)
							.append("', because :'")
							.append(java.lang.Throwable.instancehelper_getMessage(t))
							.toString(), t);
					}
				}
			}
		}

		/// <summary>
		/// Fires only when the stored value differs. Null to "a" fires, "a" to null fires because
		/// equals(null) is false, and "a" to an equal "a" or null to null do not. The previous
		/// value is returned as the base map gives it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {161, 18, 105, 208, 137})]
		public override object put(string key, object value)
		{
			object previous = base.put(key, value);
			// The same reference, including both null, means nothing changed.
			if (previous != value)
			{
				if (previous == null || !java.lang.Object.instancehelper_equals(previous, value))
				{
					fireUserPreferenceChanged(key, previous, value);
				}
			}
			return previous;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {71, 136, 103, 135})]
		public UserPreferences()
		{
			listeners = null;
			userPreferenceListeners = null;
		}

		/// <summary>
		/// Adds a listener for all keys; the list is created on demand with room for one entry.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] {96, 131, 194, 136, 241, 69})]
		public virtual bool addUserPreferenceChangedListener(UserPreferenceChangedListener listener)
		{
			if (listener == null)
			{
				return false;
			}
			if (listeners == null)
			{
				listeners = java.util.Collections.synchronizedList(new java.util.ArrayList(1));
			}
			return listeners.add(listener);
		}

		/// <summary>
		/// Removes one registration of the listener and returns false when it was not registered.
		/// The list is dropped once empty, back to the null state the add method tests for.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[] {160, 65, 249, 69, 194, 141, 167})]
		public virtual bool removeUserPreferenceChangedListener(UserPreferenceChangedListener listener)
		{
			if (listener == null || listeners == null || !listeners.remove(listener))
			{
				return false;
			}
			if (listeners.isEmpty())
			{
				listeners = null;
			}
			return true;
		}

		/// <summary>
		/// Removes one registration for the key. An emptied list takes its key out of the map, and
		/// an emptied map is set to null, matching the lazy creation in the add method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
			{
				160, 157, 238, 69, 194, 146, 204, 194, 136, 141, 
				141, 199
			})]
		public virtual bool removeUserPreferenceChangedListener(string key, UserPreferenceChangedListener listener)
		{
			if (listener == null || key == null || userPreferenceListeners == null)
			{
				return false;
			}
			java.util.List list = (java.util.List)userPreferenceListeners.get(key);
			if (list == null || !list.remove(listener))
			{
				return false;
			}
			if (list.isEmpty())
			{
				userPreferenceListeners.remove(key);
				if (userPreferenceListeners.isEmpty())
				{
					userPreferenceListeners = null;
				}
			}
			return true;
		}

		/// <summary>
		/// Untyped overload that casts the key to string and forwards to the typed put, so
		/// notifications also happen through it; a non-string key throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(77)]
		public override object put(object x0, object x1)
		{
			return put((string)x0, x1);
		}

		/// <summary>
		/// Deserialization constructor that hands the data to the base class; the listener fields
		/// keep their default null.
		/// </summary>
		[HideFromJava]
		protected UserPreferences(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
