// Stand-in for java.util.Random/StringTokenizer/EventObject/Locale/Date/Calendar/TimeZone (Java class library), written for 002's calls.
using SRS = System.Runtime.Serialization;

namespace java.util
{
    // Java's 48-bit linear congruential generator, so seeded runs repeat as in Java.
    [System.Serializable]
    public class Random : java.lang.Object, java.io.Serializable.__Interface
    {
        long seed; double nextNextGaussian; bool haveNextNextGaussian;
        static long uniquifier = 8682522807148012L;
        public Random() : this(System.Threading.Interlocked.Add(ref uniquifier, 181783497276652981L) ^ System.Diagnostics.Stopwatch.GetTimestamp()) { }
        public Random(long seed) { setSeed(seed); }
        protected Random(SRS.SerializationInfo info, SRS.StreamingContext context) : this() { }
        public virtual void setSeed(long seed) { lock (this) { this.seed = (seed ^ 0x5DEECE66DL) & ((1L << 48) - 1); haveNextNextGaussian = false; } }
        protected virtual int next(int bits)
        {
            lock (this) { seed = unchecked(seed * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1); return (int)((ulong)seed >> (48 - bits)); }
        }
        public virtual int nextInt() => next(32);
        public virtual int nextInt(int bound)
        {
            if (bound <= 0) throw new java.lang.IllegalArgumentException("bound must be positive");
            if ((bound & -bound) == bound) return (int)((bound * (long)next(31)) >> 31);
            int bits, val;
            do { bits = next(31); val = bits % bound; } while (bits - val + (bound - 1) < 0);
            return val;
        }
        public virtual long nextLong() => unchecked(((long)next(32) << 32) + next(32));
        public virtual bool nextBoolean() => next(1) != 0;
        public virtual float nextFloat() => next(24) / (float)(1 << 24);
        public virtual double nextDouble() => (((long)next(26) << 27) + next(27)) * (1.0 / (1L << 53));
        public virtual void nextBytes(byte[] bytes)
        {
            for (int i = 0; i < bytes.Length;) for (int rnd = nextInt(), n = System.Math.Min(bytes.Length - i, 4); n-- > 0; rnd >>= 8) bytes[i++] = (byte)rnd;
        }
        public virtual double nextGaussian()
        {
            lock (this)
            {
                if (haveNextNextGaussian) { haveNextNextGaussian = false; return nextNextGaussian; }
                double v1, v2, s;
                do { v1 = 2 * nextDouble() - 1; v2 = 2 * nextDouble() - 1; s = v1 * v1 + v2 * v2; } while (s >= 1 || s == 0);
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
        public virtual string nextToken(string delim) { delims = delim; return nextToken(); }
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
        public enum Category { DISPLAY, FORMAT }
        readonly string language, country, variant;
        static Locale deflt;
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
        public static Locale getDefault(Category category) => getDefault();
        public static void setDefault(Locale newLocale) { deflt = newLocale ?? throw new java.lang.NullPointerException(); }
        public string getLanguage() => language;
        public string getCountry() => country;
        public string getVariant() => variant;
        public string getDisplayLanguage()
        {
            try { return language.Length == 0 ? "" : new System.Globalization.CultureInfo(language).EnglishName; } catch (System.Exception) { return language; }
        }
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
        protected TimeZone(SRS.SerializationInfo info, SRS.StreamingContext context) { }
        internal abstract System.TimeZoneInfo info { get; }
        public abstract string getID();
        public virtual int getOffset(long date) => (int)info.GetUtcOffset(Date.toDateTimeUtc(date)).TotalMilliseconds;
        public static TimeZone getDefault() => new NetZone(System.TimeZoneInfo.Local);
        public static TimeZone getTimeZone(string id)
        {
            try { return new NetZone(id == "GMT" || id == "UTC" ? System.TimeZoneInfo.Utc : System.TimeZoneInfo.FindSystemTimeZoneById(id)); }
            catch (System.Exception) { return new NetZone(System.TimeZoneInfo.Utc); }
        }
        [System.Serializable]
        sealed class NetZone : TimeZone
        {
            readonly System.TimeZoneInfo z;
            internal NetZone(System.TimeZoneInfo z) { this.z = z; }
            internal override System.TimeZoneInfo info => z;
            public override string getID() => z.Id;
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
        static long localFields(int year, int month, int date, int hrs, int min, int sec)
        {
            var d = new System.DateTime(1900 + year, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified).AddMonths(month).AddDays(date - 1).AddHours(hrs).AddMinutes(min).AddSeconds(sec);
            return fromDateTime(System.TimeZoneInfo.ConvertTimeToUtc(d, System.TimeZoneInfo.Local));
        }
        public Date() : this(java.lang.System.currentTimeMillis()) { }
        public Date(long date) { time = date; }
        public Date(int year, int month, int date) : this(localFields(year, month, date, 0, 0, 0)) { }
        public Date(int year, int month, int date, int hrs, int min) : this(localFields(year, month, date, hrs, min, 0)) { }
        public Date(int year, int month, int date, int hrs, int min, int sec) : this(localFields(year, month, date, hrs, min, sec)) { }
        public Date(string s)
        {
            if (!System.DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out var d)) throw new java.lang.IllegalArgumentException();
            time = fromDateTime(d);
        }
        protected Date(SRS.SerializationInfo info, SRS.StreamingContext context) { }
        public virtual long getTime() => time;
        public virtual void setTime(long time) { this.time = time; }
        public virtual bool before(Date when) => time < when.time;
        public virtual bool after(Date when) => time > when.time;
        public virtual int compareTo(object o) { var t = ((Date)o).time; return time < t ? -1 : time == t ? 0 : 1; }
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is Date d && d.time == time;
        public override int hashCode() => (int)time ^ (int)(time >> 32);
        public override string toString()
        {
            var d = local; var z = System.TimeZoneInfo.Local;
            var name = z.IsDaylightSavingTime(d) ? z.DaylightName : z.StandardName;
            return d.ToString("ddd MMM dd HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture) + name + d.ToString(" yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [System.Serializable]
    public abstract class Calendar : java.lang.Object, java.io.Serializable.__Interface
    {
        public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, WEEK_OF_MONTH = 4, DATE = 5, DAY_OF_MONTH = 5, DAY_OF_YEAR = 6, DAY_OF_WEEK = 7,
            DAY_OF_WEEK_IN_MONTH = 8, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11, MINUTE = 12, SECOND = 13, MILLISECOND = 14, ZONE_OFFSET = 15, DST_OFFSET = 16;
        protected long time; protected TimeZone zone;
        protected Calendar() { }
        protected Calendar(SRS.SerializationInfo info, SRS.StreamingContext context) { }
        public static Calendar getInstance() => new GregorianCalendar(TimeZone.getDefault());
        public static Calendar getInstance(TimeZone zone) => new GregorianCalendar(zone);
        public static Calendar getInstance(Locale aLocale) => new GregorianCalendar(TimeZone.getDefault());
        public static Calendar getInstance(TimeZone zone, Locale aLocale) => new GregorianCalendar(zone);
        public abstract int get(int field);
        public virtual Date getTime() => new Date(time);
        public virtual void setTime(Date date) { time = date.getTime(); }
        public virtual long getTimeInMillis() => time;
        public virtual void setTimeInMillis(long millis) { time = millis; }
        public virtual TimeZone getTimeZone() => zone;
    }

    [System.Serializable]
    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() : this(TimeZone.getDefault()) { }
        public GregorianCalendar(TimeZone zone) { this.zone = zone; time = java.lang.System.currentTimeMillis(); }
        protected GregorianCalendar(SRS.SerializationInfo info, SRS.StreamingContext context) : base(info, context) { }
        System.DateTime fields => System.TimeZoneInfo.ConvertTimeFromUtc(Date.toDateTimeUtc(time), zone.info);
        public override int get(int field)
        {
            var d = fields;
            switch (field)
            {
                case ERA: return 1;
                case YEAR: return d.Year;
                case MONTH: return d.Month - 1;
                case WEEK_OF_YEAR: return System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, System.Globalization.CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday);
                case WEEK_OF_MONTH: return (d.Day + (int)new System.DateTime(d.Year, d.Month, 1).DayOfWeek - 1) / 7 + 1;
                case DATE: return d.Day;
                case DAY_OF_YEAR: return d.DayOfYear;
                case DAY_OF_WEEK: return (int)d.DayOfWeek + 1;
                case DAY_OF_WEEK_IN_MONTH: return (d.Day - 1) / 7 + 1;
                case AM_PM: return d.Hour < 12 ? 0 : 1;
                case HOUR: return d.Hour % 12;
                case HOUR_OF_DAY: return d.Hour;
                case MINUTE: return d.Minute;
                case SECOND: return d.Second;
                case MILLISECOND: return d.Millisecond;
                case ZONE_OFFSET: return (int)zone.info.BaseUtcOffset.TotalMilliseconds;
                case DST_OFFSET: return (int)(zone.info.GetUtcOffset(d) - zone.info.BaseUtcOffset).TotalMilliseconds;
                default: throw new java.lang.ArrayIndexOutOfBoundsException("Index " + field);
            }
        }
    }
}
