namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System;
	using System.Runtime.CompilerServices;

	/// <summary> This class is responsible for sending the events that ocurr in the
	/// platform, scene, role players, etc.
	/// 
	/// In this class we dont need define a specific implementation of
	/// observer because we use an instance of SimpleListener(Observer).
	/// 
	/// </summary>
	/// <seealso cref="es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener">
	/// </seealso>
	public class NetBridgeMonitor : Object, MonitorEventListener
	{
		/// <summary>
		/// Static, so every instance forwards to the same target; events are dropped while it is
		/// null.
		/// </summary>
		private static MonitorEventListener netEventListener;

		private readonly MonitorEventQueue monitorEventQueue;

		private readonly MonitorEventPlayer monitorEventPlayer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NetBridgeMonitor()
		{
			monitorEventQueue = new MonitorEventQueue();
			// The player stays in manual mode, where the wait is 0, so queued events are forwarded
			// as soon as the thread takes them.
			monitorEventPlayer = new MonitorEventPlayer(this, monitorEventQueue);
			monitorEventPlayer.play();
		}

		public virtual MonitorEventQueue getMonitorEventQueue()
		{
			return monitorEventQueue;
		}

		public static void setNetEventListener(MonitorEventListener value)
		{
			netEventListener = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void received(MonitorEvent @event)
		{
			if(netEventListener != null)
			{
				netEventListener.received(@event);
			}
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
