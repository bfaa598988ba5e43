using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.links
{
	/// <summary>
	/// Provides a socket communications link.
	/// Reading and writing are asynchronous (read in a thread).
	/// Received text is put on a queue, and handed to the client by a
	/// separate thread.
	/// A message is a string, that ends by an END_MESSAGE character.
	/// 
	/// @version 1.4, 25/07/2005
	/// </summary>
	public abstract class Link

		: java.lang.Object
	{
		/// <summary>
		/// Represents the END_MESSAGE character.
		/// This character is inserted at the end of each message by the link.
		/// </summary>
		public const int END_MESSAGE = 23;

		/// <summary>
		/// Escape character placed before an END_MESSAGE character that is
		/// part of the message text.
		/// </summary>
		public const int NO_END_MESSAGE = 27;


		/// <summary>
		/// Reference to the Reading monitor
		/// </summary>
		protected internal Reading reading;

		/// <summary>
		/// Reference to the InformReceived monitor
		/// </summary>
		protected internal InformReceived informReceived;

		/// <summary>
		/// Queue for received text.
		/// </summary>
		protected internal java.util.List queue;

		/// <summary>
		/// Reader for the data received from remote.
		/// </summary>
		protected internal java.io.Reader @in;

		/// <summary>
		/// Writer to send data to remote.
		/// </summary>
		protected internal java.io.Writer @out;

		/// <summary> 
		/// Adds a text received from remote, to the queue of received text.
		/// </summary>
		/// <param name="str">
		/// A <code>String</code> containing the received text.
		/// </param>
		protected internal abstract void received(string str);

		/// <summary>
		/// Closes the <code>Link</code> by closing all used I/O ports, and
		/// stopping all threads used.
		/// </summary>
		/// <exception cref="java.io.IOException">
		/// An IOException.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void close()
		{
			// Stop both threads before closing the streams. A thread only sees the stop on its
			// next loop check, so Reading may still be waiting in a read when the reader is
			// closed.
			if (reading != null)
			{
				reading.stop();
			}
			if (informReceived != null)
			{
				informReceived.stop();
			}
			if (@in != null)
			{
				try
				{
					@in.close();
				}
				catch (java.io.IOException)
				{
					if (@out != null)
					{
						@out.close();
					}
					throw;
				}
			}
			if (@out != null)
			{
				@out.close();
			}
		}

		/// <summary> 
		/// Creates a <code>Link</code>.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal Link()
		{
			@in = null;
			@out = null;
			reading = null;
			informReceived = null;
			// This queue is shared by Reading and InformReceived, which also use it as their lock
			// and wait/notify monitor.
			queue = new java.util.ArrayList();
		}

		/// <summary> 
		/// Gets the <code>Reader</code> to access the data received from remote.
		/// </summary>
		/// <returns> 
		/// A <code>BufferedReader</code> containing input stream from remote.
		/// </returns>
		public java.io.Reader getInput()
		{
			return @in;
		}

		/// <summary> 
		/// Sets the <code>Reader</code> to access the data received from remote.
		/// </summary>
		/// <param name="in">
		/// A <code>InputStreamReader</code> containing new input stream from remote.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public void setInput(java.io.Reader @in)
		{
			Object lockTemp = this;
			lock (lockTemp)
			{
				this.@in = @in;
				// Calling stop and then start makes a new thread because stop clears the field
				// that start checks. The old thread ends after its current step, which for Reading
				// may be a read that is still blocked.
				if (reading == null)
				{
					reading = new Reading(this);
				}
				else
				{
					reading.stop();
				}
				reading.start();
				if (informReceived == null)
				{
					informReceived = new InformReceived(this);
				}
				else
				{
					informReceived.stop();
				}
				informReceived.start();
			}
		}

		/// <summary> 
		/// Gets the <code>Writer</code> to send data to remote.
		/// </summary>
		/// <returns> 
		/// A <code>OutputStreamWriter</code> containing the output stream to remote.
		/// </returns>
		public java.io.Writer getOutput()
		{
			return @out;
		}

		/// <summary> 
		/// Sets the <code>Writer</code> to send data to remote.
		/// </summary>
		/// <param name="out">
		/// A <code>OutputStreamWriter</code> containing new output stream to remote.
		/// </param>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void setOutput(java.io.Writer @out)
		{
			Object lockTemp = this;
			lock (lockTemp)
			{
				this.@out = @out;
			}
		}

		/// <summary>
		/// Sends a message to remote.
		/// The message can't be null or empty, and <code>Link</code> appends
		/// an <code>END_MESSAGE</code> character to the message before sending.
		/// </summary>
		/// <param name="msg">
		/// A message to send to remote.
		/// </param>
		/// <returns>
		/// A boolean, true if send sucessful.
		/// </returns>
		/// <exception cref="java.io.IOException">
		/// An IOException.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool send(string msg)
		{
			// A null or empty message is never sent and gives false, without touching the writer.
			if (msg != null && java.lang.String.instancehelper_length(msg) > 0)
			{
				// Each END_MESSAGE inside the text gets a NO_END_MESSAGE put before it, so the
				// reader does not take it as the end of the message. For example, "a",23,"b" is
				// sent as "a",27,23,"b",23.
				int i = java.lang.String.instancehelper_indexOf(msg,END_MESSAGE);
				while (true)
				{
					if (i == -1) break;
					msg = new java.lang.StringBuilder().append(java.lang.String.instancehelper_substring(msg, 0, i)).append((char) NO_END_MESSAGE).append(java.lang.String.instancehelper_substring(msg, i)).toString();
					// Search again from i + 2, after the escape and the END_MESSAGE just handled,
					// so the same character is not escaped twice.
					i = java.lang.String.instancehelper_indexOf(msg, END_MESSAGE, i + 2);
				}
				msg = new java.lang.StringBuilder().append(msg).append((char) END_MESSAGE).toString();
				if (@out != null)
				{
					// Lock on the writer so that two threads sending at once cannot mix their
					// characters, and the write and the flush happen as one step.
					Object lockTemp = @out;
					lock (lockTemp)
					{
						@out.write(msg);
						@out.flush();
					}
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary> 
		/// Closes the <code>Link</code> socket.
		/// </summary>
		/// <exception cref="java.io.IOException">
		/// An IOException.
		/// </exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void finalize()
		{
			close();
		}

	public class InformReceived
		: java.lang.Object, java.lang.Runnable
	{
		private java.lang.Thread informReceivedThread;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InformReceived(Link l)
		{
			link = l;
			informReceivedThread = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void stop()
		{
			// Clear the field before notifying, so the woken run loop sees that its thread has
			// been replaced and exits instead of waiting again.
			informReceivedThread = null;
            Object lockTemp = link.queue;
            lock (lockTemp)
            {
                java.lang.Object.instancehelper_notifyAll(link.queue);
            }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool start()
		{
			// Returns false and starts nothing while a thread is set, so only one thread runs per
			// instance.
			if (informReceivedThread == null)
			{
				informReceivedThread = new java.lang.Thread(this, "InformReceived");
				informReceivedThread.start();
				return true;
			}
			else
			{
				return false;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			java.lang.Thread thisThread = java.lang.Thread.currentThread();
			while (true)
			{
				// The loop runs only while this thread is still the one recorded. stop, or a later
				// start, makes it end.
				if (informReceivedThread != thisThread) break;
				string s = null;
				Object lockTemp = link.queue;
				lock (lockTemp)
				{
					if (link.queue.size() > 0)
					{
						s = (string) link.queue.@remove(0);
					}
					else
					{
						try
						{
							// wait gives up the queue lock until addMessage or stop calls
							// notifyAll. The loop then checks the queue again.
							java.lang.Object.instancehelper_wait(link.queue);
						}
						catch (java.lang.InterruptedException)
						{
						}
					}
				}
				if (s != null)
				{
					// The message is handed to the client outside the lock, so Reading can keep
					// adding to the queue during this call.
					link.received(s);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void finalize()
		{
			stop();
		}

		internal Link link;
	}

	public class Reading
		: java.lang.Object, java.lang.Runnable
	{
		protected internal java.lang.Thread readingThread;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Reading(Link l)
		{
			link = l;
			readingThread = null;
		}

		public virtual void stop()
		{
			readingThread = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool start()
		{
			if (readingThread == null)
			{
				readingThread = new java.lang.Thread(this, "Reading");
				readingThread.start();
				return true;
			}
			else
			{
				return false;
			}
		}

		public virtual bool isActive()
		{
			return readingThread != null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void addMessage(string text)
		{
			Object lockTemp = link.queue;
			lock (lockTemp)
			{
				link.queue.@add(text);
				// Wakes InformReceived if it is waiting on the empty queue.
				java.lang.Object.instancehelper_notifyAll(link.queue);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void run()
		{
			java.lang.Thread thisThread = java.lang.Thread.currentThread();
			java.lang.StringBuffer message = new java.lang.StringBuffer();
			while (true)
			{
				if (readingThread != thisThread) break;
				try
				{
					int i = -1;
					// With no reader, i stays -1 and is handled like end of stream, so the thread
					// stops.
					if (link.@in != null)
					{
						Object lockTemp = link.@in;
						lock (lockTemp)
						{
							i = link.@in.read();
						}
					}
					if (!(i == -1))
					{
						switch (i)
						{
							case END_MESSAGE:
							{
								int i1 = message.length();
								// An escaped END_MESSAGE: the NO_END_MESSAGE already stored is
								// replaced by the character itself, undoing what send did.
								if (i1 > 0 && message.charAt(i1 - 1) == NO_END_MESSAGE)
								{
									message.setCharAt(i1 - 1, (char) END_MESSAGE);
								}
								else
								{
									addMessage(message.toString());
									message.setLength(0);
								}
								break;
							}
							default:
							{
								message.append((char) i);
								break;
							}
						}
					}
					else
					{
						// At end of stream, any part of a message not yet ended is still queued,
						// so received text is not dropped.
						stop();
						if (message.length() > 0)
						{
							addMessage(message.toString());
						}
					}
				}
				catch (java.io.IOException exc)
				{
					// On a read error, any partial message is queued before the thread stops.
					if (message.length() > 0)
					{
						addMessage(message.toString());
					}
					stop();
					java.lang.Throwable.instancehelper_printStackTrace(exc);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void finalize()
		{
			stop();
		}

		internal Link link;
	}
	}
}
