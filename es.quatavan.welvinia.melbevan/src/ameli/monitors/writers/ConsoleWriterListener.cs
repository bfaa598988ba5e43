using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using java.io;
    using es.quatavan.welvinia.melbevan.ameli.monitors;

    /// <summary>
    /// Writes the formatted events to the standard output.
    /// </summary>
    public class ConsoleWriterListener : WriterListener
    {
        public ConsoleWriterListener(MonitorEventFormatter formatter)
            : base(formatter)
        {
        }

        public override bool open()
        {
            writer = new OutputStreamWriter(java.lang.System.@out);
            return true;
        }

        /// <summary>
        /// Flushes what is written; the standard output itself stays open.
        /// </summary>
        public override bool close()
        {
            if (writer != null)
            {
                try
                {
                    writer.flush();
                }
                catch (IOException e)
                {
                    logger.warn("Can't flush the console.", e);
                }
                writer = null;
            }
            return true;
        }
    }
}
