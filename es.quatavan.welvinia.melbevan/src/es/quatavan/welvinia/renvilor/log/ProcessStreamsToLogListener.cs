/*
 * Forwards a running process's standard output and standard error, line by line, to the log
 * listener held by the base class: output lines go to info and error lines go to error. setProcess
 * stops the readers of any previous process, stores the new one and starts one background reader
 * thread per stream. Each reader loops until its stream ends, an IOException is reported through
 * error, or stop clears the thread reference it checks before each read. The listener is fetched
 * again for every line, so lines arriving while it is null are dropped.
 */
namespace es.quatavan.welvinia.renvilor.log
{
	using System;
	using System.Runtime.CompilerServices;
	using global::java.io;
	using global::java.lang;
	using global::java.util.concurrent;
	using global::java.util.concurrent.atomic;
	using global::java.util.concurrent.locks;
	using IKVM.Attributes;
	using IKVM.Runtime;

	public class ProcessStreamsToLogListener : AbstractToLogListener
	{
		protected internal global::java.lang.Process process;

		protected internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.OutputProcessReader outputProcessReader;

		protected internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.ErrorProcessReader errorProcessReader;

		public virtual global::java.lang.Process getProcess()
		{
			return this.process;
		}

		[LineNumberTable(new byte[] { 88, 105, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessStreamsToLogListener(LogListener listener, global::java.lang.Process process) : base(listener)
		{
			// Routing through setProcess means a non-null process starts its two reader threads
			// before the constructor returns.
			this.setProcess(process);
		}

		[LineNumberTable(new byte[] { 125, 136, 136, 107, 167, 136, 107, 199, 135, 136, 109, 139, 109, 171 })]
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void setProcess(global::java.lang.Process process)
		{
			// Readers are stopped only when a previous process was set. Passing null therefore
			// stops the current readers and starts none.
			if (this.process != null)
			{
				if (this.outputProcessReader != null)
				{
					// stop only clears the reader's thread reference. A thread blocked in readLine
					// stays blocked until a line or end of stream arrives, so one more line can be
					// forwarded before it exits.
					this.outputProcessReader.stop();
					this.outputProcessReader = null;
				}
				if (this.errorProcessReader != null)
				{
					this.errorProcessReader.stop();
					this.errorProcessReader = null;
				}
			}
			this.process = process;
			if (this.process != null)
			{
				// The process must be assigned first, because each reader's constructor calls
				// getProcess to take its stream. Building the readers earlier would bind them to
				// the previous process or to null.
				this.outputProcessReader = new global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.OutputProcessReader(this, this);
				this.outputProcessReader.start();
				this.errorProcessReader = new global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.ErrorProcessReader(this, this);
				this.errorProcessReader.start();
			}
		}

		/// <summary>
		/// Creates no threads, since the process is null.
		/// </summary>
		[LineNumberTable(new byte[] { 57, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessStreamsToLogListener() : this(null, null)
		{
		}

		[LineNumberTable(new byte[] { 72, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessStreamsToLogListener(LogListener listener) : this(listener, null)
		{
		}

		[InnerClass(null, Modifiers.Protected), SourceFile("ProcessStreamsToLogListener.java")]
		public class ErrorProcessReader : global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.StreamLineReaderThread
		{
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener outer;

			[LineNumberTable(new byte[] { 161, 57, 135, 106, 145 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal ErrorProcessReader(global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener pstll, global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener logger) : base(pstll, logger)
			{
				this.outer = pstll;
				// The stream is taken once, here, so a reader stays bound to the process current
				// at construction.
				this.stream = logger.getProcess().getErrorStream();
			}

			[LineNumberTable(new byte[] { 161, 79, 108, 131, 167 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal override void readLine(string line)
			{
				// A missing listener silently discards the line instead of failing the reader
				// thread.
				LogListener logListener = this.logger.getLogListener();
				if (logListener != null)
				{
					logListener.error(line);
				}
			}
		}

		[InnerClass(null, Modifiers.Protected), SourceFile("ProcessStreamsToLogListener.java")]
		public class OutputProcessReader : global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener.StreamLineReaderThread
		{
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener outer;

			[LineNumberTable(new byte[] { 161, 6, 135, 106, 145 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal OutputProcessReader(global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener pstll, global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener logger) : base(pstll, logger)
			{
				this.outer = pstll;
				// getInputStream yields the process's standard output, which is forwarded as info.
				this.stream = logger.getProcess().getInputStream();
			}

			[LineNumberTable(new byte[] { 161, 28, 108, 131, 167 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal override void readLine(string line)
			{
				LogListener logListener = this.logger.getLogListener();
				if (logListener != null)
				{
					logListener.info(line);
				}
			}
		}

		[InnerClass(null, Modifiers.Protected | Modifiers.Abstract), Implements(new string[]{ "java.lang.Runnable" })]
		[SourceFile("ProcessStreamsToLogListener.java")]
		public abstract class StreamLineReaderThread : object, Runnable
		{
			// Holds the only thread allowed to keep looping in run. Replacing or clearing it makes
			// the old thread leave at its next check.
			protected internal global::java.lang.Thread blinker;

			protected internal global::java.io.InputStream stream;

			protected internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener logger;

			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener outer;

			protected internal abstract void readLine(string str);

			[LineNumberTable(new byte[] { 160, 150, 136, 141, 139, 175, 103, 134 })]
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			public virtual void stop()
			{
				if (this.stream != null)
				{
					// Java's notify needs the caller to own the object's monitor, so the stream is
					// locked first.
					lock (this.stream)
					{
						global::java.lang.Object.instancehelper_notify(this.stream);
					}
				}
				this.blinker = null;
				// This method is synchronized, so the monitor of this object is already held here.
				global::java.lang.Object.instancehelper_notify(this);
			}

			[LineNumberTable(new byte[] { 160, 225, 108, 131, 173 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal virtual void errorHappened(IOException ioException)
			{
				// Reports the exception's message together with the exception itself. Nothing is
				// reported when the listener is null.
				LogListener logListener = this.logger.getLogListener();
				if (logListener != null)
				{
					logListener.error(ioException.getMessage(), ioException);
				}
			}

			[LineNumberTable(new byte[] { 160, 132, 143, 103, 103, 135 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal StreamLineReaderThread(global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener pstll, global::es.quatavan.welvinia.renvilor.log.ProcessStreamsToLogListener logger)
			{
				this.outer = pstll;

				this.logger = logger;
				this.blinker = null;
				this.stream = null;
			}

			[LineNumberTable(new byte[] { 160, 169, 102, 108, 139 })]
			[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
			public virtual void start()
			{
				// Calling stop first clears the reference to any earlier thread, so that thread
				// exits instead of running beside the new one.
				this.stop();
				this.blinker = new global::java.lang.Thread(this);
				this.blinker.start();
			}

			[LineNumberTable(new byte[] { 160, 187, 209, 102, 137, 103, 131, 194, 167, 242, 70, 226, 60, 130, 200 })]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual void run()
			{
				try
				{
					// The reader decodes bytes with the platform default charset of
					// InputStreamReader.
					BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(this.stream));
					global::java.lang.Thread thread = global::java.lang.Thread.currentThread();
					while (true)
					{
						// Compares by reference against the running thread. Once stop sets blinker
						// to null, or start installs a new thread, this loop ends.
						if (!object.ReferenceEquals(this.blinker, thread))
						{
							break;
						}
						string line = bufferedReader.readLine();
						// A null line means the process closed the stream, for example when it
						// exited.
						if (line == null)
						{
							break;
						}
						this.readLine(line);
					}
				}
				catch (IOException value)
				{
					// Any IOException ends the loop after a single report. The thread then
					// finishes without rereading.
					this.errorHappened(value);
				}
			}
		}
	}
}
