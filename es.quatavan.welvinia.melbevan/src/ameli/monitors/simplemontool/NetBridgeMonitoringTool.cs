/*
 * Chooses the listener for the net bridge monitor. With exactly one argument, that argument is
 * parsed as an integer for a SocketEventSender. With any other count, a NetBridgeMonitor is built
 * and its queue, which is already being replayed, is returned.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System;
	using System.Runtime.CompilerServices;

	public class NetBridgeMonitoringTool : Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NetBridgeMonitoringTool() {}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SimpleListener buildListener(string[] args)
		{
			if(args.Length == 1)
			{
				return new SocketEventSender(java.lang.Integer.parseInt(args[0]));
			}
			NetBridgeMonitor monitor = new NetBridgeMonitor();
			return monitor.getMonitorEventQueue();
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
