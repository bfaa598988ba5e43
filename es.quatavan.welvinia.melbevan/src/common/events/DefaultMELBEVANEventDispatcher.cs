using System;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.common.events
{
	
	/// <since>    1.0
	/// </since>
	/// <seealso cref="MELBEVANEvent"/>
	/// <seealso cref="MELBEVANEventListener"/>
	public class DefaultMELBEVANEventDispatcher
	{
		
		/// <param name="listener">An instance of "MELBEVANEventListener" who'll receive notifications
		/// of an "MELBEVANEvent".
		/// 
		/// </param>
		/// <seealso cref="MELBEVANEventListener"/>
		public DefaultMELBEVANEventDispatcher(MELBEVANEventListener listener)
		{
			// A null listener is accepted here. Firing an event then fails inside fireMELBEVANEvent,
			// where the failure is caught and logged.
			setMELBEVANEventListener(listener);
		}
		
		/// <summary> Sets an "MELBEVANEvenListener" capable to receive notifications of an "MELBEVANEvent".
		/// 
		/// </summary>
		/// <param name="listener">An instance of "MELBEVANEventListener" who'll receive notifications
		/// of an "MELBEVANEvent".
		/// 
		/// </param>
		/// <seealso cref="MELBEVANEventListener"/>
		virtual public void  setMELBEVANEventListener(MELBEVANEventListener listener)
		{
			this.listener = listener;
		}
		
		/// <summary> Default Constructor.
		/// 
		/// </summary>
		public DefaultMELBEVANEventDispatcher() : this(null)
		{
		}
		
		/// <summary> Fires an "MELBEVANEvent" to the current "MELBEVANEventListener" listener.
		/// 
		/// </summary>
		/// <param name="event">An instance of "MELBEVANEvent" to be informed to
		/// the listener.
		/// 
		/// </param>
		/// <seealso cref="MELBEVANEvent"/>
		protected internal virtual void  fireMELBEVANEvent(MELBEVANEvent @event)
		{
			// Every exception from the listener, including a NullPointerException when no listener
			// is set, is caught and logged rather than passed on, so firing never fails for the
			// caller.
			try
			{
				listener.eventInformed(@event);
			}
			catch (System.Exception ex)
			{
				// The logger is looked up through the runtime class, so subclasses log under their
				// own name.
				Logger log = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
				// The message is built only when ERROR is enabled, which avoids turning the
				// listener and the event into strings when nothing would be logged.
				if (log.isEnabledFor(org.apache.log4j.Level.ERROR))
				{
					log.error("The listener '" + listener + "' could not be informed about the event '" + @event + "', because " + java.lang.Throwable.instancehelper_getMessage(ex), ex);
				}
			}
		}
		
		/// <returns> An instance of "MELBEVANEventListener" who'll receive notifications
		/// of an "MELBEVANEvent".
		/// 
		/// </returns>
		/// <seealso cref="MELBEVANEventListener"/>
		public virtual MELBEVANEventListener getMELBEVANEventListener()
		{
			return listener;
		}
		
		/// <summary>
		/// Only one listener is held at a time, and setting a new one replaces the old one.
		/// </summary>
		protected internal MELBEVANEventListener listener;
	}
}
