using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using System;
    using java.io;
    using java.util;
    using IKVM.Attributes;
    using es.quatavan.welvinia.melbevan.ameli.monitors;
    using Date = java.util.Date;
    using StringReader = java.io.StringReader;
	
	///
	/// <summary> Create a listener that uses an IO writer with the next configuration parameters:
	/// <table border="0" width="100%" height="84">
	/// <TR> 
	/// <TD width="20%"><B>Option</B></TD>
	/// <TD width="80%"><B>Description</B></TD>
	/// </TR>
	/// <TR> 
	/// <TD width="20%">-format</TD>
	/// <TD width="80%">Output format</TD>
	/// </TR>
	/// <TR> 
	/// <TD width="20%">-file</TD>
	/// <TD width="80%">Output file for events</TD>
	/// </TR>
	/// <TR> 
	/// <TD width="20%">-host</TD>
	/// <TD width="80%">IP or name for Remote host</TD>
	/// </TR>
	/// <TR> 
	/// <TD width="20%">-port</TD>
	/// <TD width="80%">Port of remote socket</TD>
	/// </TR>
	/// </TABLE>
	/// </summary>
	
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventListener" })]
    public abstract class WriterListener: java.lang.Object, MonitorEventListener 
	{
		///
		/// <summary> The logger.
		/// </summary>
		
		protected internal org.apache.log4j.Logger logger;
		
		///
		/// <summary> The prefered output format. 
		/// </summary>
		protected internal MonitorEventFormatter formatter;
		
		
		///
		/// <summary> Buffered writer to output the information
		/// </summary>
		protected internal Writer writer;
		
		
		///
		/// <summary> Time in seconds in which we'll try to retry open the output.
		/// </summary>
		private const int RetrySeconds = 5;
		
		
		///
		/// <summary> The last exception time to retry again.
		/// </summary>
		
		protected internal Date lastTry;
		
		
		///
		/// <summary> Abstract method to manage the opennig of the output producing
		/// consecutive open - close - re-open sequencial callings.
		/// </summary>
		///
		/// <returns> True if output is correctly opened else false.
		/// </returns>
        public abstract bool open();

		///
		/// <summary> Abstract method to close the output.
		/// </summary>
		///
		/// <returns> True if output is correctly closed else false.
		/// </returns>
		public abstract bool close();
		
		///
		/// <summary> Default constructor.
		/// </summary>
		public WriterListener()
            : base()
		{
			logger = org.apache.log4j.Logger.getLogger((java.lang.Class) GetType());
			formatter = null;
			writer = null;
		}
		
		///
		/// <summary> Process an event.
		/// </summary>
		///
		/// <param name="event">The event to process.
		/// </param>
		public virtual void  received(MonitorEvent @event)
		{
			///
			/// Check writer conection
			///
			if (writer == null)
			{
				// Until open() succeeds or the thread is interrupted this loop never ends, so a
				// missing output blocks the caller here, retrying once per second.
				while (true)
				{
					if (open())
					{
						break;
					}
					else
					{
						logger.warn("The writer opened yet, so can't write the event:" + @event);
						logger.warn("Sleeping and retrying to open connection ...");
						
						try
						{
							// An interrupt ends the wait; the interrupt status is kept and the
							// event is not written.
							Thread.sleep(1000);
						}
						catch (InterruptedException e)
						{
							e.printStackTrace();
							Thread.currentThread().interrupt();
							return;
						}
					}
				}
			}
			
			///
			/// <summary> Check formatter </summary>
			///
			object mensaje;
			// Without a formatter the event object itself is written through its ToString().
			if (formatter != null)
				mensaje = formatter.format(@event);
			else
				mensaje = @event;
			
			///
			/// <summary> Check mensaje </summary>
			///
			if (mensaje == null)
			{
				// An event the formatter returns as null is dropped after this warning and is
				// never retried.
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					logger.warn("Can't format the event:" + @event);
			}
			else if (writer == null)
			{
				// Reached when open() returned true but left writer null; the method calls itself
				// again after a one-second pause, so each such open adds one stack frame.
				logger.warn("The writer opened yet, so can't write the event:" + @event);
				logger.warn("Sleeping and retrying write ...");
				
				try
				{
					Thread.sleep(1000);
				}
				catch (InterruptedException e)
				{
					e.printStackTrace();
				}
				received(@event);
			}
			else
			{
				// A failed write closes the output and reopens it, then writes the same message
				// again; this repeats until a write succeeds or a reopen fails.
				while (true)
				{
					try
					{
						if (mensaje is System.String)
							writer.write((System.String) mensaje);
						else
							writer.write(mensaje.ToString());
						// Each event is flushed at once, so a failure shows up on this event and
						// not on a later one.
						writer.flush();
						break;
					}
					catch (IOException e)
					{
						if (logger.isEnabledFor(org.apache.log4j.Level.ERROR))
							logger.error("Can't write the event:" + @event, e);
						try
						{
							// The broken writer is closed before open() runs so the old stream is
							// not left open.
							writer.close();
						}
						catch (IOException ie)
						{
                            ie.printStackTrace();
						}
						if (!open())
						{
							// Clearing writer makes the next event go through the blocking open
							// loop at the top; this event is lost.
							writer = null;
							// lastTry keeps the time of the last failed reopen.
							lastTry = new Date();
							break;
						}
					}
				}
			}
		}
		
		///
		/// <summary> Constructor using it's a formatter as attribute.
		/// </summary>
		///
		/// <param name="formatter"> The formatter to use.
		/// </param>
		public WriterListener(MonitorEventFormatter formatter)
            : this()
		{
			this.formatter = formatter;
		}
		
		///
		/// <summary> Obtains the listener formatter.
		/// </summary>
		///
		/// <returns> The listener formatter.
		/// </returns>
		public virtual MonitorEventFormatter getFormatter()
		{
			return formatter;
		}
		
		///
		/// <summary> Sets the listener formatter.
		/// </summary>
		///
		/// <param name="formatter">The formatter to set.
		/// </param>
		public virtual void  setFormatter(MonitorEventFormatter formatter)
		{
			this.formatter = formatter;
		}
		
		///
		/// <summary> Indicates if the writer is linked to the output.
		/// </summary>
		///
		/// <returns> True if output is correctly opened else false.
		/// </returns>
		public virtual bool isOpened()
		{
			// Only reports whether a writer object is held, not whether the output still accepts
			// data.
			return (writer != null);
		}

		// Closes the output when the object is finalized in case no one closed it before.
		public override void  finalize()
		{
			close();
		}
	}
}
