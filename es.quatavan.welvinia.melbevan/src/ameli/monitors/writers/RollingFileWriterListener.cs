using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.writers
{
    using java.io;
    using es.quatavan.welvinia.melbevan.ameli.monitors;

    /// <summary>
    /// Appends the formatted events to a file that holds at most maxEvents events: then the file
    /// is renamed file.1 (file.1 becomes file.2 and so on, keeping maxFiles files in all) and a
    /// new file is started.
    /// </summary>
    public class RollingFileWriterListener : FileWriterListener
    {
        protected internal long maxEvents;
        protected internal long maxFiles;
        protected internal long events;

        public RollingFileWriterListener(MonitorEventFormatter formatter, string file, long maxEvents, long maxFiles)
            : base(formatter, file)
        {
            this.maxEvents = maxEvents;
            this.maxFiles = maxFiles;
            events = 0L;
        }

        public override void received(MonitorEvent @event)
        {
            lock (this)
            {
                if (events >= maxEvents)
                {
                    roll();
                }
                base.received(@event);
                events++;
            }
        }

        /// <summary>
        /// Closes the file and shifts the old files one place (the oldest one is dropped).
        /// </summary>
        protected internal virtual void roll()
        {
            close();
            new File(file + "." + (maxFiles - 1L)).delete();
            for (long i = maxFiles - 2L; i >= 1L; i--)
            {
                File older = new File(file + "." + i);
                if (older.exists())
                {
                    older.renameTo(new File(file + "." + (i + 1L)));
                }
            }
            if (maxFiles > 1L)
            {
                new File(file).renameTo(new File(file + ".1"));
            }
            else
            {
                new File(file).delete();
            }
            events = 0L;
            open();
        }
    }
}
