// Stand-in for the log4j 1.2 appenders and layouts (ConsoleAppender, FileAppender, PatternLayout), own code over .NET console/files.
using System.Text;

namespace org.apache.log4j
{
    public interface Appender
    {
        void doAppend(spi.LoggingEvent e);
        void setName(string name);
        void close();
        void setLayout(Layout layout);
        bool requiresLayout();
    }

    public abstract class AppenderSkeleton : java.lang.Object, Appender
    {
        protected Layout layout;
        protected string name;
        protected Priority threshold;
        protected bool closed;
        protected AppenderSkeleton() { }
        public virtual void setName(string name) { this.name = name; }
        public virtual void setLayout(Layout layout) { this.layout = layout; }
        public virtual void setThreshold(Priority threshold) { this.threshold = threshold; }
        public virtual bool isAsSevereAsThreshold(Priority p) => threshold == null || p.isGreaterOrEqual(threshold);
        public virtual void activateOptions() { }
        public abstract bool requiresLayout();
        public abstract void close();
        protected abstract void append(spi.LoggingEvent e);
        public virtual void doAppend(spi.LoggingEvent e)
        {
            lock (this)
            {
                // A closed appender drops the event without a message, and there is no filter
                // chain, unlike log4j's AppenderSkeleton, which reports an error for a closed
                // appender and runs its filters before append.
                if (closed || !isAsSevereAsThreshold(e.getLevel())) return;
                append(e);
            }
        }
    }

    // Writes formatted events to a .NET text writer (the console or a file).
    public class WriterAppender : AppenderSkeleton
    {
        protected System.IO.TextWriter qw;
        protected WriterAppender() { }
        public override bool requiresLayout() => true;
        protected override void append(spi.LoggingEvent e)
        {
            if (qw == null || layout == null) return;
            qw.Write(layout.format(e));
            if (layout.ignoresThrowable() && e.getThrowable() != null) qw.Write(stackTrace(e.getThrowable()));
            qw.Flush();
        }
        internal static string stackTrace(System.Exception t)
        {
            var sb = new StringBuilder();
            for (var x = t; x != null; x = x.InnerException)
            {
                sb.Append(x == t ? "" : "Caused by: ").Append(java.lang.Throwable.instancehelper_toString(x)).Append(Layout.LINE_SEP);
                if (x.StackTrace != null) foreach (var line in x.StackTrace.Split('\n')) sb.Append('\t').Append(line.Trim()).Append(Layout.LINE_SEP);
            }
            return sb.ToString();
        }
        public override void close()
        {
            lock (this)
            {
                if (closed) return;
                closed = true;
                closeWriter();
            }
        }
        protected virtual void closeWriter() { qw?.Flush(); }
    }

    public class ConsoleAppender : WriterAppender
    {
        public const string SYSTEM_OUT = "System.out", SYSTEM_ERR = "System.err";
        protected string target = SYSTEM_OUT;
        public ConsoleAppender() { qw = System.Console.Out; }
        public ConsoleAppender(Layout layout) : this(layout, SYSTEM_OUT) { }
        public ConsoleAppender(Layout layout, string target) { this.layout = layout; setTarget(target); }
        public virtual void setTarget(string value)
        {
            // Any value other than System.err selects System.out without a warning, unlike log4j's
            // ConsoleAppender, which warns about an unknown target and keeps the current one.
            target = SYSTEM_ERR.Equals(value?.Trim(), System.StringComparison.OrdinalIgnoreCase) ? SYSTEM_ERR : SYSTEM_OUT;
            qw = target == SYSTEM_ERR ? System.Console.Error : System.Console.Out;
        }
    }

    public class FileAppender : WriterAppender
    {
        protected string fileName;
        protected bool fileAppend = true;
        public FileAppender() { }
        public virtual void setFile(string file) { fileName = file?.Trim(); }
        public virtual void setAppend(bool flag) { fileAppend = flag; }
        public override void activateOptions()
        {
            if (fileName != null) setFile(fileName, fileAppend);
            else System.Console.Error.WriteLine("log4j: appender " + name + " names no File; it writes nothing");
        }
        public virtual void setFile(string fileName, bool append)
        {
            lock (this)
            {
                closeWriter();
                this.fileName = fileName; fileAppend = append;
                try
                {
                    var full = System.IO.Path.GetFullPath(fileName);
                    var dir = System.IO.Path.GetDirectoryName(full);
                    if (!string.IsNullOrEmpty(dir)) System.IO.Directory.CreateDirectory(dir);
                    var fs = new System.IO.FileStream(full, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                    qw = new System.IO.StreamWriter(fs);
                }
                catch (System.Exception e)
                {
                    qw = null;
                    throw JavaLibs.JIO.map(e);
                }
            }
        }
        protected override void closeWriter() { qw?.Dispose(); qw = null; }
    }

    public abstract class Layout : java.lang.Object
    {
        public static readonly string LINE_SEP = System.Environment.NewLine;
        protected Layout() { }
        public abstract string format(spi.LoggingEvent e);
        public virtual bool ignoresThrowable() => true;
        public virtual void activateOptions() { }
    }

    // %[-][min][.max]X{option} with c C d F l L m M n p r t x X %.
    public class PatternLayout : Layout
    {
        public const string DEFAULT_CONVERSION_PATTERN = "%m%n", TTCC_CONVERSION_PATTERN = "%r [%t] %p %c %x - %m%n";
        private string pattern;
        public PatternLayout() : this(DEFAULT_CONVERSION_PATTERN) { }
        public PatternLayout(string pattern) { this.pattern = pattern ?? DEFAULT_CONVERSION_PATTERN; }
        public virtual void setConversionPattern(string conversionPattern) { pattern = OptionConverter.convertSpecialChars(conversionPattern); }

        public override string format(spi.LoggingEvent e)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char ch = pattern[i];
                if (ch != '%' || i + 1 >= pattern.Length) { sb.Append(ch); continue; }
                if (pattern[i + 1] == '%') { sb.Append('%'); i++; continue; }
                int j = i + 1;
                bool left = j < pattern.Length && pattern[j] == '-';
                if (left) j++;
                int min = 0, max = int.MaxValue;
                while (j < pattern.Length && char.IsDigit(pattern[j])) min = min * 10 + (pattern[j++] - '0');
                if (j < pattern.Length && pattern[j] == '.') { max = 0; j++; while (j < pattern.Length && char.IsDigit(pattern[j])) max = max * 10 + (pattern[j++] - '0'); }
                if (j >= pattern.Length) { sb.Append(pattern, i, pattern.Length - i); break; }
                char conv = pattern[j++];
                string opt = null;
                if (j < pattern.Length && pattern[j] == '{')
                {
                    int end = pattern.IndexOf('}', j);
                    if (end > 0) { opt = pattern.Substring(j + 1, end - j - 1); j = end + 1; }
                }
                i = j - 1;
                string s = convert(conv, opt, e);
                if (s == null) { sb.Append('%').Append(conv); continue; }
                if (s.Length > max) s = s.Substring(s.Length - max);
                if (s.Length < min) s = left ? s.PadRight(min) : s.PadLeft(min);
                sb.Append(s);
            }
            return sb.ToString();
        }

        private static string convert(char conv, string opt, spi.LoggingEvent e)
        {
            switch (conv)
            {
                // %C gives the logger name here, the same as %c, whereas log4j gives the caller's
                // class name.
                case 'c': case 'C': return abbreviate(e.getLoggerName(), opt);
                case 'd': return date(e.getTimeStamp(), opt);
                case 'm': return e.getRenderedMessage();
                case 'n': return LINE_SEP;
                case 'p': return e.getLevel().toString();
                case 'r': return (e.getTimeStamp() - spi.LoggingEvent.getStartTime()).ToString();
                case 't': return e.getThreadName();
                // These always give an empty string here, where log4j gives the thread's NDC and
                // MDC values.
                case 'x': case 'X': return "";
                // File, line and method are always "?" here, while log4j reads them from the
                // caller's stack.
                case 'F': case 'L': case 'M': return "?";
                // %l is built from the logger name and fixed question marks, whereas log4j gives
                // the caller's class, method, file and line.
                case 'l': return e.getLoggerName() + ".?(?:?)";
                default: return null;
            }
        }

        private static string abbreviate(string name, string opt)
        {
            if (opt == null || !int.TryParse(opt, out int n) || n <= 0) return name;
            var parts = name.Split('.');
            return n >= parts.Length ? name : string.Join(".", parts, parts.Length - n, n);
        }

        private static string date(long millis, string opt)
        {
            var t = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(millis).ToLocalTime();
            string p = opt == null || opt == "ISO8601" ? "yyyy-MM-dd HH:mm:ss,SSS" : opt == "ABSOLUTE" ? "HH:mm:ss,SSS" : opt == "DATE" ? "dd MMM yyyy HH:mm:ss,SSS" : opt;
            var sb = new StringBuilder();
            for (int i = 0; i < p.Length;)
            {
                char c = p[i];
                int n = 1;
                while (i + n < p.Length && p[i + n] == c) n++;
                if (c == '\'')
                {
                    int end = p.IndexOf('\'', i + 1);
                    if (end < 0) end = p.Length;
                    sb.Append(end == i + 1 ? "'" : p.Substring(i + 1, end - i - 1));
                    i = end + 1;
                    continue;
                }
                // Only y, M, d, H, h, m, s, S, E and a are formatted. Any other letter, such as z,
                // is copied as is, and names use the invariant culture. SimpleDateFormat formats
                // such letters and uses the default locale.
                switch (c)
                {
                    case 'y': sb.Append(n == 2 ? (t.Year % 100).ToString("00") : t.Year.ToString(new string('0', n))); break;
                    case 'M': sb.Append(n >= 4 ? t.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture) : n == 3 ? t.ToString("MMM", System.Globalization.CultureInfo.InvariantCulture) : t.Month.ToString(new string('0', n))); break;
                    case 'd': sb.Append(t.Day.ToString(new string('0', n))); break;
                    case 'H': sb.Append(t.Hour.ToString(new string('0', n))); break;
                    case 'h': sb.Append(((t.Hour + 11) % 12 + 1).ToString(new string('0', n))); break;
                    case 'm': sb.Append(t.Minute.ToString(new string('0', n))); break;
                    case 's': sb.Append(t.Second.ToString(new string('0', n))); break;
                    case 'S': sb.Append(t.Millisecond.ToString(new string('0', n))); break;
                    case 'E': sb.Append(t.ToString(n >= 4 ? "dddd" : "ddd", System.Globalization.CultureInfo.InvariantCulture)); break;
                    case 'a': sb.Append(t.Hour < 12 ? "AM" : "PM"); break;
                    default: sb.Append(c, n); break;
                }
                i += n;
            }
            return sb.ToString();
        }
    }

    // Option text conversions used by the configurators.
    internal static class OptionConverter
    {
        public static bool toBoolean(string value, bool def) =>
            value == null ? def : value.Trim().Equals("true", System.StringComparison.OrdinalIgnoreCase) ? true : value.Trim().Equals("false", System.StringComparison.OrdinalIgnoreCase) ? false : def;
        public static string convertSpecialChars(string s)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n == 't' ? '\t' : n == 'f' ? '\f' : n == 'b' ? '\b' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
