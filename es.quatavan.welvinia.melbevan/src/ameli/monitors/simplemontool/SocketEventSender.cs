/*
 * A SimpleListener that keeps the last 100 MonitorEvents and serves them over a TCP server socket,
 * one client at a time, as text lines produced by StringXMLFormatter. received appends an event
 * and notifies. active resets the buffer, binds a ServerSocket on the port and starts the attender
 * thread running run. run accepts a client and writes every event from eventIndex onward, waiting
 * on the list when it has caught up. inactive, and kill through it, closes the server, clears
 * attender and wakes the writer so that it exits.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using InterruptedException = java.lang.InterruptedException;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.SimpleListener", "java.lang.Runnable" })]
	[SourceFile("SocketEventSender.java")]
	public class SocketEventSender : java.lang.Object, SimpleListener, Runnable
	{
		// Buffer limit. Once it is reached, received drops the oldest event before adding a new
		// one.
		public const int MAX_CAPACITY = 100;

		protected internal java.util.List events;

		protected internal int port;

		protected internal java.lang.Thread attender;

		protected internal ServerSocket server;

		protected internal StringXMLFormatter formatter;

		// Position in events of the next event to write. It stays valid across head removals
		// because received decrements it, and it is not reset for a new client, so a new client
		// carries on from where the previous one stopped.
		protected internal int eventIndex;

		[LineNumberTable(new byte[]
			{
				97, 
				136, 
				107, 
				114, 
				103, 
				135
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SocketEventSender(int port)
		{
			formatter = new StringXMLFormatter();
			this.events = java.util.Collections.synchronizedList(new ArrayList(MAX_CAPACITY));
			this.port = port;
			eventIndex = 0;
		}

		[LineNumberTable(new byte[]
			{
				160, 
				191, 
				200, 
				253, 
				72, 
				226, 
				58, 
				97, 
				113, 
				109, 
				236, 
				70, 
				103, 
				103, 
				109, 
				107, 
				143
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void inactive()
		{
			// Closing the server makes a blocked accept throw, which lets the attender thread
			// reach its loop check.
			if (server != null)
			{
				try
				{
					server.close();
				}
				catch (System.Exception ex)
				{
					System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Can't close the server.", e);
					}
				}
			}
			server = null;
			attender = null;
			object monitor;
			// Wakes a writer waiting for events, so it sees that attender was cleared and exits.
			global::System.Threading.Monitor.Enter(monitor = events);
			try
			{
				global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)events);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(events);
			}
		}

		[LineNumberTable(new byte[]
			{
				116, 
				98, 
				102, 
				204, 
				108, 
				246, 
				71, 
				223, 
				5, 
				147, 
				152, 
				110, 
				111, 
				104, 
				134, 
				194, 
				211, 
				31, 
				5, 
				129, 
				237, 
				69, 
				159, 
				19, 
				130, 
				114, 
				110, 
				238, 
				69, 
				195, 
				250, 
				73, 
				226, 
				57, 
				130, 
				114, 
				110, 
				238, 
				69, 
				231, 
				69
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			Socket socket = null;
			java.lang.Thread currentThread = java.lang.Thread.currentThread();
			while (attender == currentThread)
			{
				try
				{
					// Blocks until a client connects. Only one client is served, because the inner
					// loop keeps this thread until a write fails or attender changes.
					socket = server.accept();
					BufferedWriter writer = new BufferedWriter(new OutputStreamWriter(socket.getOutputStream()));
					java.util.List lockedEvents = this.events;
					// The lock is held across writes, so the synchronized list calls in received
					// wait for it. wait releases the lock while this thread is idle.
					global::System.Threading.Monitor.Enter(lockedEvents);
					try
					{
						// Inner loop ends when writing to the client throws, and the outer loop
						// then accepts the next client, or when this thread is no longer the
						// attender, and the client is then let go.
						while (attender == currentThread)
						{
							// Caught up with the buffer, so the thread sleeps until received or
							// inactive notifies.
							if (eventIndex >= events.size())
							{
								try
								{
									global::java.lang.Object.instancehelper_wait((java.lang.Object)events);
								}
								catch (InterruptedException)
								{
								}
							}
							else
							{
								// Example: with eventIndex 3 and 5 events, events 3 and 4 are
								// written, eventIndex becomes 5 and the thread waits.
								MonitorEvent @event = (MonitorEvent)events.get(eventIndex);
								eventIndex++;
								string output = formatter.toString(@event);
								writer.write(output);
								writer.newLine();
								writer.flush();
							}
						}
						socket.close();
					}
					finally
					{
						global::System.Threading.Monitor.Exit(lockedEvents);
					}
				}
				catch (System.Exception e)
				{
					// Any failure, such as accept on a closed server or a write to a client that
					// has gone away, is logged and the socket closed. The outer loop then accepts
					// again if this thread is still the attender.
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Can't open a connection.", e);
					}
					if (socket != null)
					{
						try
						{
							socket.close();
						}
						catch (System.Exception closeException)
						{
							logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
							if (logger.isEnabledFor(Level.ERROR))
							{
								logger.error("Can't close the connection.", closeException);
							}
						}
					}
					socket = null;
				}
			}
		}

		[LineNumberTable(new byte[]
			{
				160, 
				132, 
				111, 
				109, 
				136, 
				176, 
				113, 
				109, 
				223, 
				1, 
				109, 
				109, 
				107, 
				143
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void received(MonitorEvent @event)
		{
			// Example: with 100 events and eventIndex 40, the oldest event is dropped and
			// eventIndex becomes 39, so the same event is sent next. With eventIndex 0, the
			// dropped event had never been sent, which is logged as a warning.
			if (this.events.size() >= MAX_CAPACITY)
			{
				object eliminado = this.events.remove(0);
				if (eventIndex != 0)
				{
					eventIndex--;
				}
				else
				{
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
					if (logger.isEnabledFor(Level.WARN))
					{
						logger.warn(new StringBuilder().append((object)"Cache overflow, so it doesn't inform of:").append(eliminado).toString());
					}
				}
			}
			this.events.add(@event);
			object lockObject;
			global::System.Threading.Monitor.Enter(lockObject = this.events);
			try
			{
				global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)this.events);
			}
			finally
			{
				global::System.Threading.Monitor.Exit(this.events);
			}
		}

		[LineNumberTable(new byte[]
			{
				160, 
				158, 
				103, 
				107, 
				103, 
				109, 
				107, 
				213, 
				104, 
				139, 
				113, 
				108, 
				253, 
				72, 
				226, 
				58, 
				97, 
				113, 
				109, 
				236, 
				70
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void active()
		{
			// Clearing attender first makes any earlier run loop exit once the notify below wakes
			// it.
			attender = null;
			this.events.clear();
			eventIndex = 0;
			object lockObject;
			global::System.Threading.Monitor.Enter(lockObject = this.events);
			// The lock is released right after the notify. The finally block only releases it if
			// notifyAll threw first.
			bool released = false;
			try
			{
				global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)this.events);
				global::System.Threading.Monitor.Exit(this.events);
				released = true;
			}
			finally
			{
				if (!released)
				{
					global::System.Threading.Monitor.Exit(this.events);
				}
			}
			try
			{
				// Any previous server is closed before the port is bound again. If binding fails,
				// the error is logged and no attender thread is started.
				if (server != null)
				{
					server.close();
				}
				server = new ServerSocket(port);
				attender = new java.lang.Thread(this);
				attender.start();
			}
			catch (System.Exception e)
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this).getName());
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error("Can't open the server.", e);
				}
			}
		}

		[LineNumberTable(333)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void kill()
		{
			// Killing is the same as going inactive: the server is closed and the writer thread is
			// released.
			inactive();
		}
	}
}
