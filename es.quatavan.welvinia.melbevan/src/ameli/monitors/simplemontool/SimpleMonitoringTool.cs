/*
 * Decides where monitor events go: either out over a socket or into a local GUI window. A second,
 * standalone entry point shows the GUI and can feed it with events read from a remote socket.
 * buildListener reads a single argument as a port and returns a SocketEventSender for it. With any
 * other argument count, it opens the GUI and returns the GUI's event queue. main always opens the
 * GUI. With one argument it then connects to that port on localhost, and with two arguments to the
 * given host and port.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	[SourceFile("SimpleMonitoringTool.java")]
	public class SimpleMonitoringTool : java.lang.Object
	{
		[LineNumberTable(new byte[] { 34, 133, 208, 102, 102, 103 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SimpleListener buildListener(string[] args)
		{
			// Integer.parseInt throws NumberFormatException on text that is not a number, so a bad
			// port argument aborts instead of falling back to the GUI.
			if (args.Length == 1)
			{
				int port = global::java.lang.Integer.parseInt(args[0]);
				return new SocketEventSender(port);
			}
			else
			{
				SimpleMonToolGUI gui = new SimpleMonToolGUI();
				gui.pack();
				gui.setVisible(true);
				return gui.getMonitorEventQueue();
			}
		}

		[LineNumberTable(new byte[]
			{
				12, 
				134
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal SimpleMonitoringTool()
		{
		}

		[LineNumberTable(new byte[]
			{
				61, 
				102, 
				102, 
				135, 
				133, 
				102, 
				105, 
				174, 
				166, 
				135, 
				100, 
				137, 
				174, 
				166
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] args)
		{
			SimpleMonToolGUI gui = new SimpleMonToolGUI();
			gui.pack();
			gui.setVisible(true);
			
			// With no arguments, or more than two, the GUI opens but no connection is made, so it
			// shows no remote events.
			if (args.Length == 1)
			{
				string host = "localhost";
				int port = global::java.lang.Integer.parseInt(args[0]);
				SocketEventListener seventListener = new SocketEventListener(host, port, gui.getMonitorEventQueue());
				seventListener.start();
			}
			else if (args.Length == 2)
			{
				string host = args[0];
				int port = global::java.lang.Integer.parseInt(args[1]);
				SocketEventListener seventListener = new SocketEventListener(host, port, gui.getMonitorEventQueue());
				seventListener.start();
			}
		}
	}
}
