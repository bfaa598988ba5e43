/*
 * Registers ModelChangedListener objects per model and per attribute and notifies them of changes.
 * Listeners live in a three-level map: an IdentityHashMap keyed by model reference, then a HashMap
 * keyed by attribute name, then a list. A null attribute key holds listeners for every attribute.
 * Add, remove and fire are synchronized on the instance, so listeners are called while its lock is
 * held. Removing the last listener prunes the empty levels back to a null map, the same state as a
 * new instance.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using System.Runtime.CompilerServices;
	using global::java.util;
	using java = global::java;
	
	
	
	public class ModelChangedSupport:java.lang.Object
	{
		
		
		
		
		protected internal IdentityHashMap listeners;
		
		
		
		
		public ModelChangedSupport()
		{
			listeners = null;
		}
		
		
		
		
		/// <summary>
		/// Registers under the null attribute, so the listener hears every change of the model.
		/// </summary>
		public virtual bool addModelChangedListener(System.Object model, ModelChangedListener listener)
		{
			return addModelChangedListener(model, null, listener);
		}
		
		
		
		
		public virtual bool removeModelChangedListener(System.Object model, ModelChangedListener listener)
		{
			return removeModelChangedListener(model, null, listener);
		}
		
		
		
		
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual bool addModelChangedListener(System.Object model, System.String attribute, ModelChangedListener listener)
		{
			if (model == null || listener == null)
			{
				return false;
			}
			HashMap listenersByAtt;
			ArrayList list;
			if (listeners == null)
			{
				listeners = new IdentityHashMap();
				listenersByAtt = new HashMap();
				listeners.put(model, listenersByAtt);
				list = new ArrayList(1);
				listenersByAtt.put(attribute, list);
				return list.add(listener);
			}
			Map modelListeners = (Map) listeners.get(model);
			if (modelListeners == null)
			{
				listenersByAtt = new HashMap();
				listeners.put(model, listenersByAtt);
				list = new ArrayList(1);
				listenersByAtt.put(attribute, list);
				return list.add(listener);
			}
			List attributeListeners = (List) modelListeners.get(attribute);
			if (attributeListeners == null)
			{
				attributeListeners = new ArrayList(1);
				modelListeners.put(attribute, attributeListeners);
			}
			return attributeListeners.add(listener);
		}
		
		
		
		
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual bool removeModelChangedListener(System.Object model, System.String attribute, ModelChangedListener listener)
		{
			if (listener == null || model == null || listeners == null)
			{
				return false;
			}
			Map listenersByAtt = (Map) listeners.get(model);
			if (listenersByAtt == null)
			{
				return false;
			}
			List listenersOfAtt = (List) listenersByAtt.get(attribute);
			// List.remove drops one occurrence only, so a listener added twice needs two removals.
			if (listenersOfAtt == null || !listenersOfAtt.remove(listener))
			{
				return false;
			}
			if (listenersOfAtt.isEmpty())
			{
				listenersByAtt.remove(attribute);
				if (listenersByAtt.isEmpty())
				{
					listeners.remove(model);
					if (listeners.isEmpty())
					{
						listeners = null;
					}
				}
			}
			return true;
		}
		
		
		
		
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual int fireModelChanged(System.Object model, System.String attribute, System.Object oldValue, System.Object newValue)
		{
			if (listeners == null)
			{
				return 0;
			}
			Map modelListeners = (Map) listeners.get(model);
			if (modelListeners == null)
			{
				return 0;
			}
			ArrayList attribListeners = new ArrayList();
			List tmp = (List) modelListeners.get(null);
			if (tmp != null)
			{
				attribListeners.addAll(tmp);
			}
			if (attribute != null)
			{
				tmp = (List) modelListeners.get(attribute);
				if (tmp != null)
				{
					attribListeners.addAll(tmp);
				}
			}
			int length = attribListeners.size();
			if (length == 0)
			{
				return 0;
			}
			ModelChangedEvent modelEvent = new ModelChangedEvent(model, attribute, oldValue, newValue);
			for (int i = 0; i < length; i++)
			{
				ModelChangedListener listener = (ModelChangedListener) attribListeners.get(i);
				try
				{
					listener.modelChanged(modelEvent);
				}
				catch (System.Exception exception)
				{
					org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(getClass());
					if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					{
						logger.error(new java.lang.StringBuilder().append("The listener '").append(listener).append("' could not be informed about '").append(modelEvent).append("', because :'").append(java.lang.Throwable.instancehelper_getMessage(exception)).toString(), exception);
					}
				}
			}
			return length;
		}
	}
}
