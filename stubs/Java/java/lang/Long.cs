// Stand-in for java.lang.Long (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Long : Number, Comparable
    {
        public const long MAX_VALUE = 9223372036854775807L;
        static readonly Long[] cache = new Long[256];

        readonly long value;

        public Long(long value) { this.value = value; }
        public Long(string s) { value = parseLong(s); }

        public static long parseLong(string s) => parseLong(s, 10);
        public static long parseLong(string s, int radix) => Number.parse(s, radix, long.MinValue, long.MaxValue);
        public static Long valueOf(long value)
        {
            long k = value;
            if (k < -128 || k > 127) return new Long(value);
            return cache[k + 128] ?? (cache[k + 128] = new Long(value));
        }
        public static string toString(long value) => value.ToString(CultureInfo.InvariantCulture);

        public override byte byteValue() => (byte)value;
        public override short shortValue() => (short)value;
        public override int intValue() => (int)value;
        public override long longValue() => value;
        public override float floatValue() => value;
        public override double doubleValue() => value;

        public override bool equals(object obj) => obj is Long o && o.value == value;
        public override int hashCode() => (int)(value ^ (long)((ulong)value >> 32));
        public override string toString() => toString(value);
        public int compareTo(Long o) => value.CompareTo(o.value);
        /// <summary>
        /// A null or non-Long argument raises .NET exceptions here, not Java's NullPointerException
        /// or ClassCastException.
        /// </summary>
        public int compareTo(object o) => compareTo((Long)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
