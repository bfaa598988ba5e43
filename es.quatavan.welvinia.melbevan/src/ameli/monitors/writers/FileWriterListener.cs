/*
 * open creates the writer and close ends it, so the pair can run again later
 * (RollingFileWriterListener does this on every roll). Text already in the file is kept across
 * reopenings.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using java.io;
    using es.quatavan.welvinia.melbevan.ameli.monitors;

    /// <summary>
    /// Appends the formatted events to a file.
    /// </summary>
    public class FileWriterListener : WriterListener
    {
        protected internal string file;

        public FileWriterListener(MonitorEventFormatter formatter, string file)
            : base(formatter)
        {
            this.file = file;
        }

        public override bool open()
        {
            try
            {
                // The true argument opens in append mode instead of truncating.
                writer = new FileWriter(file, true);
                return true;
            }
            catch (IOException e)
            {
                logger.error("Can't open the file '" + file + "'.", e);
                // With writer null, a later close returns true at once.
                writer = null;
                return false;
            }
        }

        public override bool close()
        {
            if (writer == null)
            {
                return true;
            }
            try
            {
                writer.close();
                return true;
            }
            catch (IOException e)
            {
                logger.warn("Can't close the file '" + file + "'.", e);
                return false;
            }
            finally
            {
                // Runs even when closing fails, so a failed close is not attempted again.
                writer = null;
            }
        }
    }
}
