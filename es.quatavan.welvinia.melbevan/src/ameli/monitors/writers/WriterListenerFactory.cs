/*
 * Turns a listener's options into a WriterListener. prepareArgs joins the trimmed arguments into
 * one buffer with no separators, obtainFormatter removes a format option, and build then removes
 * port, host, size and file options in turn, so each step sees only what earlier steps left. Keys
 * match their first occurrence anywhere in the joined text. A numeric value runs up to the next
 * hyphen, while a host or file name takes all remaining text.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using es.quatavan.welvinia.melbevan.ameli.monitors;
    using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
	using Exception = java.lang.Exception;

	
	public class WriterListenerFactory : Object
	{
		/// <summary>
		/// -xml and -text are flags with no value; the other keys are followed by their value in
		/// the next argument.
		/// </summary>
		public const System.String XML_FORMAT = "-xml";
		public const System.String TEXT_FORMAT = "-text";
		public const System.String FORMATTER = "-formatter";
		public const System.String PORT = "-port";
		public const System.String HOST = "-host";
		public const System.String FILE = "-file";
		public const System.String MAX_EVENTS = "-maxEvents";
		public const System.String MAX_FILES = "-maxFiles";
		
		
		public static WriterListener build(System.String[] args)
		{
            WriterListener listener = null;
			
			///
			/// <summary> Prepare arguments. </summary>
            /// 
			StringBuffer buffer = prepareArgs(args);
			
			///
			/// <summary> Obtain formatter. </summary>
            /// 
			MonitorEventFormatter formatter = WriterListenerFactory.obtainFormatter(buffer);
			
			///
			/// <summary> No buffer. </summary>
            /// 
			if (buffer.length() == 0)
			{
				// Reached when no arguments were given or only a format option was, because
				// obtainFormatter has already removed it.
				listener = new ConsoleWriterListener(formatter);
			}
			else
			{
				///
				/// <summary> Port declared. </summary>
                /// 
				int port = (int) WriterListenerFactory.extractLongValue(buffer, es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterListenerFactory.PORT);
				// Example: {"-text", "-port", "9000", "-host", "localhost"} joins to
				// "-text-port9000-hostlocalhost"; once "-text" and "-port9000" are removed, port
				// is 9000 and the buffer holds "-hostlocalhost". A port value that does not parse
				// gives -1 and falls through to the file branch.
				if (port != - 1)
				{
					System.String host = null;
					
					///
					/// <summary> Hostname. </summary>
                    /// 
					int hostIndex = WriterListenerFactory.delete(buffer, es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterListenerFactory.HOST);
					// Without -host, host stays null; with it, everything left in the buffer,
					// including any unrecognised options, becomes the host text.
					if (hostIndex != - 1)
					{
						///
						/// <summary> Workaround host and assign. </summary>
                        /// 
						host = buffer.ToString().Trim();
					}

					listener = new SocketWriterListener(formatter, host, port);
				}
				else
				{
					///
					/// <summary> File. </summary>
                    /// 
					long maxEvents = WriterListenerFactory.extractLongValue(buffer, es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterListenerFactory.MAX_EVENTS);
					long maxFiles = WriterListenerFactory.extractLongValue(buffer, es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterListenerFactory.MAX_FILES);
					
					int fileIndex = WriterListenerFactory.delete(buffer, es.quatavan.welvinia.melbevan.ameli.monitors.writers.WriterListenerFactory.FILE);
					if (fileIndex != - 1)
					{
						System.String file = buffer.ToString().Trim();
						// Either limit alone turns on rolling, and the missing one defaults to
						// 1000.
						if (maxEvents != - 1L || maxFiles != - 1L)
						{
							if (maxEvents == - 1L)
							{
								maxEvents = 1000L;
							}
							if (maxFiles == - 1L)
							{
								maxFiles = 1000L;
							}
							listener = new RollingFileWriterListener(formatter, file, maxEvents, maxFiles);
						}
						else
						{
							listener = new FileWriterListener(formatter, file);
						}
					}
				}
			}
			// Null when the buffer held options but neither a parsable port nor -file.
			return listener;
		}
		
		protected internal static StringBuffer prepareArgs(System.String[] args)
		{
			StringBuffer strBuffer = new StringBuffer();
			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					if (args[i] != null)
					{
						// The trimmed value is written back into the caller's array, so args is
						// changed in place.
						args[i] = args[i].Trim();
						if (args[i].Length != 0)
						{
							strBuffer.append(args[i]);
						}
					}
				}
			}
			return strBuffer;
		}

        protected internal static MonitorEventFormatter obtainFormatter(StringBuffer buffer)
        {
            object ret = null;
            if (!(buffer == null || buffer.length() == 0))
            {
                ///
                /// <summary> Check if it's XML. </summary>
                /// 
                int index = delete(buffer, WriterListenerFactory.XML_FORMAT);
                // Only one format option is consumed: once -xml matches, -text and -formatter are
                // not looked for, and their text stays in the buffer.
                if (index != -1)
                {
                    ret = new StringXMLFormatter();
                }
                else
                {
                    ///
                    /// <summary> Check if it's a simple string format. </summary>
                    /// 
                    index = WriterListenerFactory.delete(buffer, WriterListenerFactory.TEXT_FORMAT);
                    if (index != -1)
                        return new TextFormatter();

                    ///
                    /// <summary> Not default format. </summary>
                    /// 
                    index = WriterListenerFactory.delete(buffer, WriterListenerFactory.FORMATTER);
                    if (index != -1)
                    {
                        int endofClassFormatter = buffer.indexOf("-", index);
                        if (endofClassFormatter == -1)
                        {
                            endofClassFormatter = buffer.length();
                        }
                        try
                        {
                            // The class name ends at the next hyphen; if loading or instantiating
                            // it throws, the formatter stays null.
                            Class clazz = Class.forName(buffer.substring(index, endofClassFormatter).Trim());
                            ret = (MonitorEventFormatter)clazz.newInstance();
                        }
                        catch (Exception e)
                        {
                            ret = null;
                        }
                        // The class-name text is removed even when loading fails, so it is not
                        // later read as a host or file name.
                        buffer.delete(index, endofClassFormatter);
                    }
                }
            }
            return (MonitorEventFormatter)ret;
        }

        protected internal static long extractLongValue(StringBuffer buffer, System.String key)
        {
            long value = -1;
            // The buffer must be longer than the key, so a buffer holding only the key text is not
            // searched.
            if (buffer != null && key != null && buffer.length() > key.Length)
            {
                int index = WriterListenerFactory.delete(buffer, key);
                if (index != -1)
                {
                    int endIndex = buffer.indexOf("-", index);
                    if (endIndex == -1)
                    {
                        endIndex = buffer.length();
                    }
                    try
                    {
                        // Example: "-maxEvents50-maxFiles3" with key -maxEvents yields 50 and
                        // leaves "-maxFiles3". Text that does not parse is still removed, and the
                        // result stays -1.
                        value = Long.parseLong(buffer.substring(index, endIndex).Trim());
                    }
                    catch (java.lang.NumberFormatException e)
                    {
                        /* Nothing to do and nothing to handle */
                    }
                    buffer.delete(index, endIndex);
                }
            }
            return value;
        }

        protected internal static int delete(StringBuffer buffer, System.String key)
        {
            if (buffer == null || key == null || buffer.length() < key.Length)
            {
                return -1;
            }
            // Returns where the key started, which after the removal is where its value begins;
            // callers read the value from that index.
            int index = buffer.indexOf(key);
            if (index != -1)
            {
                buffer.delete(index, index + key.Length);
            }
            return index;
        }

        protected internal WriterListenerFactory()
        {
        }
	}
}
