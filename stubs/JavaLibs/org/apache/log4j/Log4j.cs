// Stand-in for org.apache.log4j (log4j 1.2: Priority, Level, Category, Logger, LogManager, appenders, layouts), own code over .NET console/files, written for 002's calls.
using G = System.Collections.Generic;

namespace org.apache.log4j
{
    public class Priority : java.lang.Object
    {
        public const int OFF_INT = int.MaxValue, FATAL_INT = 50000, ERROR_INT = 40000, WARN_INT = 30000, INFO_INT = 20000, DEBUG_INT = 10000, ALL_INT = int.MinValue;
        public static readonly Priority FATAL = new Priority(FATAL_INT, "FATAL");
        internal int level;
        internal string levelStr;
        protected Priority(int level, string levelStr) { this.level = level; this.levelStr = levelStr; }
        public virtual bool isGreaterOrEqual(Priority r) => level >= r.level;
        public override bool equals(object o) => o is Priority p && p.level == level;
        public override int hashCode() => level;
        public sealed override string toString() => levelStr;
    }

    [System.Serializable]
    public class Level : Priority
    {
        public const int TRACE_INT = 5000;
        public static readonly Level OFF = new Level(OFF_INT, "OFF");
        public static readonly new Level FATAL = new Level(FATAL_INT, "FATAL");
        public static readonly Level ERROR = new Level(ERROR_INT, "ERROR");
        public static readonly Level WARN = new Level(WARN_INT, "WARN");
        public static readonly Level INFO = new Level(INFO_INT, "INFO");
        public static readonly Level DEBUG = new Level(DEBUG_INT, "DEBUG");
        public static readonly Level TRACE = new Level(TRACE_INT, "TRACE");
        public static readonly Level ALL = new Level(ALL_INT, "ALL");
        // Mangled name under which 002 (abuilder's MonitorController) reads WARN.
        public static readonly Level bnt = WARN;

        protected Level(int level, string levelStr) : base(level, levelStr) { }
        public static Level toLevel(int val) => toLevel(val, DEBUG);
        public static Level toLevel(int val, Level def)
        {
            foreach (var l in new[] { ALL, TRACE, DEBUG, INFO, WARN, ERROR, FATAL, OFF }) if (l.level == val) return l;
            return def;
        }
        public static Level toLevel(string s, Level def)
        {
            if (s == null) return def;
            foreach (var l in new[] { ALL, TRACE, DEBUG, INFO, WARN, ERROR, FATAL, OFF }) if (string.Equals(l.levelStr, s.Trim(), System.StringComparison.OrdinalIgnoreCase)) return l;
            return def;
        }
    }

    public class Category : java.lang.Object
    {
        protected string name;
        protected volatile Level level;
        protected bool additive = true;
        internal readonly G.List<Appender> appenders = new G.List<Appender>();
        internal Hierarchy repository;

        protected Category(string name) { this.name = name; }

        public string getName() => name;
        public Level getLevel() => level;
        public virtual void setLevel(Level level) { this.level = level; }
        public Category getParent() => repository.parentOf(this);
        public virtual Level getEffectiveLevel()
        {
            for (var c = this; c != null; c = c.getParent()) if (c.level != null) return c.level;
            return Level.DEBUG;
        }
        public virtual void setAdditivity(bool additive) { this.additive = additive; }
        public virtual spi.LoggerRepository getLoggerRepository() => repository;

        public virtual bool isEnabledFor(Priority p) => p.level >= repository.threshold.level && p.isGreaterOrEqual(getEffectiveLevel());
        public virtual bool isDebugEnabled() => isEnabledFor(Level.DEBUG);
        public virtual void debug(object message) => log(Level.DEBUG, message, null);
        public virtual void debug(object message, System.Exception t) => log(Level.DEBUG, message, t);
        public virtual void info(object message) => log(Level.INFO, message, null);
        public virtual void warn(object message) => log(Level.WARN, message, null);
        public virtual void warn(object message, System.Exception t) => log(Level.WARN, message, t);
        public virtual void error(object message) => log(Level.ERROR, message, null);
        public virtual void error(object message, System.Exception t) => log(Level.ERROR, message, t);
        public virtual void fatal(object message) => log(Level.FATAL, message, null);
        public virtual void fatal(object message, System.Exception t) => log(Level.FATAL, message, t);
        public virtual void log(Priority priority, object message, System.Exception t)
        {
            // The event carries the standard Level with the same integer, so a priority matching
            // none of the eight is logged as DEBUG, while log4j keeps the level object it was
            // given.
            if (isEnabledFor(priority)) callAppenders(new spi.LoggingEvent(this, Level.toLevel(priority.level), message, t));
        }
        public virtual void callAppenders(spi.LoggingEvent e)
        {
            int writes = 0;
            for (var c = this; c != null; c = c.additive ? c.getParent() : null)
            {
                Appender[] list;
                lock (c.appenders) list = c.appenders.ToArray();
                foreach (var a in list) { a.doAppend(e); writes++; }
            }
            if (writes == 0) repository.emitNoAppenderWarning(this);
        }

        public virtual void addAppender(Appender a) { lock (appenders) if (a != null && !appenders.Contains(a)) appenders.Add(a); }
        public virtual void removeAllAppenders()
        {
            Appender[] list;
            lock (appenders) { list = appenders.ToArray(); appenders.Clear(); }
            foreach (var a in list) a.close();
        }
        public virtual java.util.Enumeration getAllAppenders() { lock (appenders) return new ArrayEnumeration(appenders.ToArray()); }
    }

    public class Logger : Category
    {
        protected internal Logger(string name) : base(name) { }
        public static Logger getLogger(string name) => LogManager.getLogger(name);
        public static Logger getLogger(java.lang.Class clazz) => LogManager.getLogger(clazz.getName());
        public static Logger getRootLogger() => LogManager.getRootLogger();
    }

    public class LogManager : java.lang.Object
    {
        internal static readonly Hierarchy hierarchy = new Hierarchy();
        public static Logger getRootLogger() => hierarchy.getRootLogger();
        public static Logger getLogger(string name) => hierarchy.getLogger(name);
    }

    // The one logger repository: loggers by name, parents by dotted name prefix.
    internal sealed class Hierarchy : java.lang.Object, spi.LoggerRepository
    {
        private readonly G.Dictionary<string, Logger> loggers = new G.Dictionary<string, Logger>();
        private readonly Logger root;
        internal Level threshold = Level.ALL;
        private bool warned;

        internal Hierarchy() { root = new Logger("root") { repository = this }; root.setLevel(Level.DEBUG); }
        public Logger getRootLogger() => root;
        public Logger getLogger(string name)
        {
            lock (loggers)
            {
                if (!loggers.TryGetValue(name, out var l)) { l = new Logger(name); l.repository = this; loggers[name] = l; }
                return l;
            }
        }
        public Logger exists(string name) { lock (loggers) return loggers.TryGetValue(name, out var l) ? l : null; }
        internal Category parentOf(Category c)
        {
            if (ReferenceEquals(c, root)) return null;
            string name = c.getName();
            for (int i = name.LastIndexOf('.'); i > 0; i = name.LastIndexOf('.', i - 1))
            {
                var p = exists(name.Substring(0, i));
                if (p != null) return p;
            }
            return root;
        }
        public void setThreshold(string s) { threshold = Level.toLevel(s, threshold); }
        public void resetConfiguration()
        {
            root.setLevel(Level.DEBUG);
            threshold = Level.ALL;
            root.removeAllAppenders();
            Logger[] all;
            lock (loggers) all = System.Linq.Enumerable.ToArray(loggers.Values);
            foreach (var l in all) { l.setLevel(null); l.setAdditivity(true); l.removeAllAppenders(); }
        }
        internal void emitNoAppenderWarning(Category c)
        {
            if (warned) return;
            warned = true;
            System.Console.Error.WriteLine("log4j: logger " + c.getName() + " has no appender to write to; configure log4j first");
        }
    }

    internal sealed class ArrayEnumeration : java.lang.Object, java.util.Enumeration
    {
        private readonly object[] items;
        private int i;
        internal ArrayEnumeration(object[] items) { this.items = items; }
        public bool hasMoreElements() => i < items.Length;
        public object nextElement() { if (i >= items.Length) throw new java.util.NoSuchElementException(); return items[i++]; }
    }

    public class BasicConfigurator : java.lang.Object
    {
        public static void configure() => Logger.getRootLogger().addAppender(new ConsoleAppender(new PatternLayout(PatternLayout.TTCC_CONVERSION_PATTERN)));
    }
}

namespace org.apache.log4j.spi
{
    public interface LoggerRepository
    {
        void resetConfiguration();
    }

    public class LoggingEvent : java.lang.Object
    {
        private static readonly long startTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        public readonly long timeStamp = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        private readonly Category logger;
        private readonly Level level;
        private readonly object message;
        private readonly System.Exception throwable;
        /// <summary>
        /// The thread name is fixed when the event is made, and an unnamed .NET thread appears as
        /// Thread- plus its managed id, while log4j reads the Java thread's name on first request.
        /// </summary>
        private readonly string threadName = System.Threading.Thread.CurrentThread.Name ?? ("Thread-" + System.Threading.Thread.CurrentThread.ManagedThreadId);

        public LoggingEvent(Category logger, Level level, object message, System.Exception throwable)
        {
            this.logger = logger; this.level = level; this.message = message; this.throwable = throwable;
        }
        public virtual string getLoggerName() => logger.getName();
        public virtual Level getLevel() => level;
        /// <summary>
        /// A null message renders as the text null here, while log4j returns null and %m writes
        /// nothing. Other messages go through toString, with no object renderers.
        /// </summary>
        public virtual string getRenderedMessage() => message == null ? "null" : java.lang.Object.instancehelper_toString(message);
        public virtual string getThreadName() => threadName;
        public virtual System.Exception getThrowable() => throwable;
        public virtual long getTimeStamp() => timeStamp;
        public static long getStartTime() => startTime;
    }
}
