/*
 * Reads text lines from a remote socket and passes them, converted to monitor events, to a
 * SimpleListener. Two threads share the synchronized messages list. SocketAttender connects to the
 * host and port, appends every non-empty line and notifies. EventInformer waits on the list,
 * removes the oldest line, converts it with StringXMLFormatter and hands it to the listener's
 * received method. Each runnable keeps looping only while its thread field still refers to the
 * running thread. stop clears that field and notifies on the list, so a waiting informer wakes up
 * and can exit. start clears the queue, then starts the informer and then the attender.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using java.io;
using java.lang;
using java.net;
using java.util;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	[SourceFile("SocketEventListener.java")]
	public class SocketEventListener : java.lang.Object
	{
		/// <summary>
		/// First-in, first-out queue of raw lines shared by both threads. The synchronizedList
		/// wrapper makes single add and remove calls atomic, and the list is also the monitor
		/// object used for wait and notifyAll.
		/// </summary>
		protected internal java.util.List messages;

		protected internal SocketEventListener.SocketAttender attender;

		protected internal SocketEventListener.EventInformer informer;

		[LineNumberTable(new byte[]
			{
				73, 
				136, 
				113, 
				111, 
				142
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SocketEventListener(string host, int port, SimpleListener listener)
		{
			messages = java.util.Collections.synchronizedList(new ArrayList(0));
			attender = new SocketEventListener.SocketAttender(this, this, host, port);
			informer = new SocketEventListener.EventInformer(this, this, listener);
		}

		[LineNumberTable(new byte[]
			{
				91, 
				107, 
				107, 
				139
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void start()
		{
			// Drops lines left over from an earlier run so that old data is not delivered again.
			messages.clear();
			// Lines queued before the informer thread actually runs stay in the list, so starting
			// the two threads in this order loses nothing.
			informer.start();
			attender.start();
		}

		[LineNumberTable(new byte[]
			{
				102, 
				107, 
				139
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			// The attender only sees that it was stopped after readLine returns, so it can stay
			// blocked on the socket until a line or end of stream arrives.
			attender.stop();
			informer.stop();
		}

		[InnerClass(null, Modifiers.Protected)]
		[SourceFile("SocketEventListener.java")]
		[Implements(new string[] { "java.lang.Runnable" })]
		public class EventInformer : java.lang.Object, Runnable
		{
			// Identity of the thread allowed to run the loop. null means stopped, and a different
			// Thread means this run has been replaced.
			protected internal java.lang.Thread thread;

			protected internal SocketEventListener listener;

			protected internal SimpleListener monitor;

			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal SocketEventListener outer;

			[LineNumberTable(new byte[]
				{
					161, 
					10, 
					103, 
					114, 
					112, 
					143
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void stop()
			{
				// The field is cleared before notifying, so a run that is waiting wakes up,
				// rechecks thread == currentThread and leaves the loop.
				thread = null;
				global::System.Threading.Monitor.Enter(listener.messages);
				try
				{
					global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)listener.messages);
				}
				finally
				{
					global::System.Threading.Monitor.Exit(listener.messages);
				}
			}

			[LineNumberTable(new byte[]
				{
					160, 
					235, 
					143, 
					103, 
					103, 
					135
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public EventInformer(SocketEventListener sel, SocketEventListener listener, SimpleListener monitor)
			{
				outer = sel;
				thread = null;
				this.listener = listener;
				this.monitor = monitor;
			}

			[LineNumberTable(new byte[]
				{
					160, 
					255, 
					102, 
					108, 
					139
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void start()
			{
				// Stopping first retires any earlier thread, because its loop condition fails once
				// thread points to the new Thread.
				stop();
				thread = new java.lang.Thread(this);
				thread.start();
			}

			[LineNumberTable(new byte[]
				{
					161, 
					26, 
					134, 
					139, 
					102, 
					140, 
					146, 
					210, 
					216, 
					23, 
					129, 
					197, 
					247, 
					69, 
					105, 
					253, 
					76, 
					245, 
					54, 
					130, 
					151, 
					110, 
					255, 
					17, 
					72, 
					218, 
					146, 
					119, 
					110, 
					255, 
					12, 
					71, 
					139
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void run()
			{
				java.lang.Thread currentThread = java.lang.Thread.currentThread();
				// The monitor becomes active when this thread begins and inactive when its loop
				// ends, so the monitor's lifecycle follows the informer thread.
				monitor.active();
				StringXMLFormatter simpleFormatter = new StringXMLFormatter();
				while (thread == currentThread)
				{
					java.util.List messages = listener.messages;
					global::System.Threading.Monitor.Enter(messages);
					try
					{
						// wait releases the lock until the attender adds a line or stop notifies.
						// The loop then rechecks both the thread and the list.
						if (listener.messages.isEmpty())
						{
							try
							{
								global::java.lang.Object.instancehelper_wait((java.lang.Object)listener.messages);
							}
							catch (InterruptedException)
							{
							}
						}
						else
						{
							// remove(0) takes the oldest line, so events reach the monitor in
							// arrival order.
							string message = (string)listener.messages.remove(0);
							try
							{
								// If conversion or delivery fails, the error is logged, that line
								// is dropped and the loop goes on with the next one.
								monitor.received(simpleFormatter.toMonitorEvent(message));
							}
							catch (System.Exception e)
							{
								Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(listener).getName());
								if (logger.isEnabledFor(Level.ERROR))
								{
									logger.error(new StringBuilder().append((object)"Can't inform to the monitor of :").append((object)message).toString(), e);
								}
							}
						}
					}
					finally
					{
						global::System.Threading.Monitor.Exit(messages);
					}
				}
				// Lines still queued at stop are not delivered; they only appear in this warning.
				if (!listener.messages.isEmpty())
				{
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(listener).getName());
					if (logger.isEnabledFor(Level.WARN))
					{
						logger.warn(new StringBuilder().append((object)"Stop the informer, but already exist some messages to inform. ").append(listener.messages).toString());
					}
				}
				monitor.inactive();
			}
		}

		[InnerClass(null, Modifiers.Protected)]
		[SourceFile("SocketEventListener.java")]
		[Implements(new string[] { "java.lang.Runnable" })]
		public class SocketAttender : java.lang.Object, Runnable
		{
			// Loop guard for the reader thread, with the same meaning as the informer's thread
			// field.
			protected internal java.lang.Thread thread;

			protected internal SocketEventListener listener;

			protected internal string host;

			protected internal int port;

			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal SocketEventListener outer;

			[LineNumberTable(new byte[]
				{
					160, 
					92, 
					143, 
					103, 
					103, 
					103, 
					136
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SocketAttender(SocketEventListener sel, SocketEventListener listener, string host, int port)
			{
				outer = sel;
				thread = null;
				this.listener = listener;
				this.host = host;
				this.port = port;
			}

			[LineNumberTable(new byte[]
				{
					160, 
					113, 
					102, 
					108, 
					139
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void start()
			{
				stop();
				thread = new java.lang.Thread(this);
				thread.start();
			}

			[LineNumberTable(new byte[]
				{
					160, 
					124, 
					103, 
					114, 
					112, 
					143
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void stop()
			{
				thread = null;
				global::System.Threading.Monitor.Enter(listener.messages);
				try
				{
					global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)listener.messages);
				}
				finally
				{
					global::System.Threading.Monitor.Exit(listener.messages);
				}
			}

			[LineNumberTable(new byte[]
				{
					160, 
					141, 
					102, 
					162, 
					114, 
					191, 
					7, 
					140, 
					104, 
					132, 
					139, 
					142, 
					115, 
					115, 
					112, 
					191, 
					55, 
					229, 
					73, 
					226, 
					57, 
					130, 
					119, 
					110, 
					238, 
					69, 
					195, 
					250, 
					73, 
					226, 
					57, 
					130, 
					119, 
					110, 
					238, 
					70
				})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void run()
			{
				java.lang.Thread currentThread = java.lang.Thread.currentThread();
				Socket socket = null;
				BufferedReader reader;
				try
				{
					// A failed connect or read is caught below and logged, and the thread then
					// ends without retrying.
					socket = new Socket(host, port);
					reader = new BufferedReader(new InputStreamReader(socket.getInputStream()));
					while (thread == currentThread)
					{
						string output = reader.readLine();
						// A null from readLine means the peer closed the stream. This stops only
						// the attender, and its notify just wakes the informer, which goes back to
						// waiting.
						if (output == null)
						{
							stop();
						}
						else if (!output.Equals(""))
						{
							listener.messages.add(output);
							java.util.List messages = listener.messages;
							global::System.Threading.Monitor.Enter(messages);
							try
							{
								// Java's notifyAll requires holding the list's monitor, which is
								// why the lock is taken just for this call.
								global::java.lang.Object.instancehelper_notifyAll((java.lang.Object)listener.messages);
							}
							finally
							{
								global::System.Threading.Monitor.Exit(messages);
							}
						}
					}
				}
				catch (System.Exception e)
				{
					Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(listener).getName());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("An error occurs with the connection.", e);
					}
				}
				// The socket is closed whether the loop ended normally or by an exception.
				if (socket != null)
				{
					try
					{
						socket.close();
					}
					catch (System.Exception e)
					{
						Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(listener).getName());
						if (logger.isEnabledFor(Level.ERROR))
						{
							logger.error("Can't close the connection.", e);
						}
					}
				}
			}
		}
	}
}
