// Stand-in for java.util.Random/StringTokenizer/EventObject/Locale/Date/Calendar/TimeZone (Java class library), written for 002's calls.
using SRS = System.Runtime.Serialization;

namespace java.util
{
    // Random numbers over System.Random; normal deviates by the polar method.
    [System.Serializable]
    public class Random : java.lang.Object, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Numbers come from System.Random, so no sequence matches what Java's Random yields;
        /// Java's 48-bit linear congruential generator is not reproduced here.
        /// </summary>
        readonly System.Random r = new System.Random();
        double nextNextGaussian; bool haveNextNextGaussian;
        public Random() { }
        public virtual int nextInt(int bound)
        {
            if (bound <= 0) throw new java.lang.IllegalArgumentException("bound must be positive");
            lock (this) return r.Next(bound);
        }
        public virtual double nextGaussian()
        {
            lock (this)
            {
                if (haveNextNextGaussian) { haveNextNextGaussian = false; return nextNextGaussian; }
                double v1, v2, s;
                do { v1 = 2 * r.NextDouble() - 1; v2 = 2 * r.NextDouble() - 1; s = v1 * v1 + v2 * v2; } while (s >= 1 || s == 0);
                double multiplier = System.Math.Sqrt(-2 * System.Math.Log(s) / s);
                nextNextGaussian = v2 * multiplier; haveNextNextGaussian = true;
                return v1 * multiplier;
            }
        }
    }

    public class StringTokenizer : java.lang.Object, Enumeration
    {
        readonly string str; string delims; readonly bool retDelims; int pos;
        public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
        public StringTokenizer(string str, string delim) : this(str, delim, false) { }
        public StringTokenizer(string str, string delim, bool returnDelims) { this.str = str ?? throw new java.lang.NullPointerException(); delims = delim; retDelims = returnDelims; }
        bool isDelim(char c) => delims != null && delims.IndexOf(c) >= 0;
        int skip(int p) { if (!retDelims) while (p < str.Length && isDelim(str[p])) p++; return p; }
        int scan(int p)
        {
            int start = p;
            while (p < str.Length && !isDelim(str[p])) p++;
            if (retDelims && p == start && p < str.Length) p++;
            return p;
        }
        public virtual bool hasMoreTokens() => skip(pos) < str.Length;
        public virtual string nextToken()
        {
            pos = skip(pos);
            if (pos >= str.Length) throw new NoSuchElementException();
            int start = pos; pos = scan(pos);
            return str.Substring(start, pos - start);
        }
        public virtual bool hasMoreElements() => hasMoreTokens();
        public virtual object nextElement() => nextToken();
        public virtual int countTokens() { int n = 0; for (int p = skip(pos); p < str.Length; p = skip(scan(p))) n++; return n; }
    }

    [System.Serializable]
    public class EventObject : java.lang.Object, java.io.Serializable.__Interface
    {
        [System.NonSerialized] protected object source;
        public EventObject(object source) { this.source = source ?? throw new java.lang.IllegalArgumentException("null source"); }
        protected EventObject(SRS.SerializationInfo info, SRS.StreamingContext context) { }
        public virtual object getSource() => source;
        public override string toString() => getClass().getName() + "[source=" + Jh.str(source) + "]";
    }

    [System.Serializable]
    public sealed class Locale : java.lang.Object, java.io.Serializable.__Interface
    {
        readonly string language, country, variant;
        static Locale deflt;
        public static readonly Locale ENGLISH = new Locale("en", "");
        public Locale(string language) : this(language, "", "") { }
        public Locale(string language, string country) : this(language, country, "") { }
        public Locale(string language, string country, string variant)
        {
            if (language == null || country == null || variant == null) throw new java.lang.NullPointerException();
            this.language = language.ToLowerInvariant(); this.country = country.ToUpperInvariant(); this.variant = variant;
        }
        public static Locale getDefault()
        {
            if (deflt == null)
            {
                var c = System.Globalization.CultureInfo.CurrentCulture;
                var parts = c.Name.Split('-');
                deflt = c.Name.Length == 0 || c.TwoLetterISOLanguageName == "iv" ? new Locale("en", "US") : new Locale(c.TwoLetterISOLanguageName, parts.Length > 1 ? parts[parts.Length - 1] : "");
            }
            return deflt;
        }
        public string getLanguage() => language;
        public string getCountry() => country;
        public string getVariant() => variant;
        public override bool equals(object o) => o is Locale l && l.language == language && l.country == country && l.variant == variant;
        public override int hashCode() => java.lang.String.instancehelper_hashCode(toString());
        public override string toString()
        {
            if (country.Length == 0 && variant.Length == 0) return language;
            return language + "_" + country + (variant.Length > 0 ? "_" + variant : "");
        }
    }

    [System.Serializable]
    public abstract class TimeZone : java.lang.Object, java.io.Serializable.__Interface
    {
        protected TimeZone() { }
        internal abstract System.TimeZoneInfo info { get; }
        public static TimeZone getDefault() => new NetZone(System.TimeZoneInfo.Local);
        [System.Serializable]
        sealed class NetZone : TimeZone
        {
            readonly System.TimeZoneInfo z;
            internal NetZone(System.TimeZoneInfo z) { this.z = z; }
            internal override System.TimeZoneInfo info => z;
        }
    }

    [System.Serializable]
    public class Date : java.lang.Object, java.lang.Comparable, java.io.Serializable.__Interface
    {
        static readonly System.DateTime Epoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        long time;
        internal static System.DateTime toDateTimeUtc(long ms) => Epoch.AddMilliseconds(ms);
        internal static long fromDateTime(System.DateTime d) => (long)(d.ToUniversalTime() - Epoch).TotalMilliseconds;
        System.DateTime local => System.TimeZoneInfo.ConvertTimeFromUtc(toDateTimeUtc(time), System.TimeZoneInfo.Local);
        public Date() : this(java.lang.System.currentTimeMillis()) { }
        public Date(long date) { time = date; }
        public virtual long getTime() => time;
        public virtual int compareTo(object o) { var t = ((Date)o).time; return time < t ? -1 : time == t ? 0 : 1; }
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is Date d && d.time == time;
        public override int hashCode() => (int)time ^ (int)(time >> 32);
        public override string toString()
        {
            var d = local; var z = System.TimeZoneInfo.Local;
            // The zone text is the .NET zone's standard or daylight name, which is often a long
            // descriptive name, where Java prints a short zone abbreviation.
            var name = z.IsDaylightSavingTime(d) ? z.DaylightName : z.StandardName;
            return d.ToString("ddd MMM dd HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture) + name + d.ToString(" yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [System.Serializable]
    public abstract class Calendar : java.lang.Object, java.io.Serializable.__Interface
    {
        public const int YEAR = 1, MONTH = 2, DAY_OF_MONTH = 5, HOUR_OF_DAY = 11, MINUTE = 12, SECOND = 13;
        protected TimeZone zone;
        /// <summary>
        /// The moment is fixed when the calendar is made and is read in the machine's local time,
        /// whatever zone is stored; Java's calendar fields follow its own time zone and can be
        /// changed with set.
        /// </summary>
        protected readonly global::System.DateTime time = global::System.DateTime.Now;
        protected Calendar() { }
        /// <summary>A field of the moment the calendar was made (months count from 0, as in Java).</summary>
        public virtual int get(int field)
        {
            switch (field)
            {
                case YEAR: return time.Year;
                case MONTH: return time.Month - 1;
                case DAY_OF_MONTH: return time.Day;
                case HOUR_OF_DAY: return time.Hour;
                case MINUTE: return time.Minute;
                case SECOND: return time.Second;
                // Any other field throws here, whereas Java's get accepts every field constant,
                // such as DAY_OF_WEEK or MILLISECOND.
                default: throw new java.lang.IllegalArgumentException();
            }
        }
        public static Calendar getInstance() => new GregorianCalendar(TimeZone.getDefault());
        public virtual TimeZone getTimeZone() => zone;
    }

    [System.Serializable]
    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar(TimeZone zone) { this.zone = zone; }
    }
}
