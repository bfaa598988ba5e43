/*
 * Holds monitor events in arrival order until a player takes them one at a time. As a
 * SimpleListener it gets events through received(), which stores them with put(). get() and both
 * put overloads are synchronized on the queue so a producer and the replay thread can share it.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System;
	using System.Runtime.CompilerServices;

	public class MonitorEventQueue : Object, SimpleListener
	{
		internal java.util.LinkedList monitorEventList;
		protected internal SimpleMonToolGUI view;
		protected internal long startUpTime;

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual MonitorEvent get()
		{
			// Removes and returns the oldest event, or null when the queue is empty.
			return monitorEventList.size() > 0 ? ((MonitorEvent)monitorEventList.removeFirst()) : null;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void put(MonitorEvent monitorEvent)
		{
			if(monitorEvent != null)
			{
				// Makes the timestamp relative to active(): an event stamped 10500 after active()
				// at 10000 is stored as 500. Before active() the offset is 0; bulk put leaves
				// stamps as they are.
				monitorEvent.setTimeStamp(monitorEvent.getTimeStamp() - startUpTime);
				monitorEventList.add(monitorEvent);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorEventQueue(SimpleMonToolGUI view)
		{
			monitorEventList = new java.util.LinkedList();
			this.view = view;
			startUpTime = 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorEventQueue()
		{
			monitorEventList = new java.util.LinkedList();
			startUpTime = 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void put(java.util.Collection monitorEventCollection)
		{
			monitorEventList.addAll(monitorEventCollection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void clear()
		{
			monitorEventList.clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void received(MonitorEvent @event)
		{
			put(@event);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void active()
		{
			startUpTime = java.lang.System.currentTimeMillis();
		}

		public virtual void inactive() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void kill()
		{
			if(view != null)
			{
				view.setVisible(false);
			}
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
