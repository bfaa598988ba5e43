// Stand-in for java.lang.Long (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Long : Number, Comparable
    {
        public const long MIN_VALUE = -9223372036854775808L;
        public const long MAX_VALUE = 9223372036854775807L;
        static readonly Long[] cache = new Long[256];

        readonly long value;

        public Long(long value) { this.value = value; }
        public Long(string s) { value = parseLong(s); }

        public static long parseLong(string s) => parseLong(s, 10);
        public static long parseLong(string s, int radix) => (long)Number.parse(s, radix, long.MinValue, long.MaxValue);
        public static Long valueOf(string s) => valueOf(parseLong(s, 10));
        public static Long valueOf(long value)
        {
            long k = value;
            if (k < -128 || k > 127) return new Long(value);
            return cache[k + 128] ?? (cache[k + 128] = new Long(value));
        }
        public static string toString(long value) => ((long)value).ToString(CultureInfo.InvariantCulture);
        public static int hashCode(long value) => new Long(value).hashCode();
        public static string toHexString(long i) => i.ToString("x", CultureInfo.InvariantCulture);
        public static string toOctalString(long i) => global::System.Convert.ToString(i, 8);
        public static string toBinaryString(long i) => global::System.Convert.ToString(i, 2);
        public static string toString(long i, int radix) => Number.toString(i, radix);
        public static long parseLong(object s, int beginIndex, int endIndex, int radix)
            => (long)Number.parse(JavaText.str(s ?? throw new NullPointerException()).Substring(beginIndex, endIndex - beginIndex), radix, long.MinValue, long.MaxValue);
        public static Long valueOf(string s, int radix) => valueOf(parseLong(s, radix));
        public static int compare(long x, long y) => x < y ? -1 : x == y ? 0 : 1;
        public static long signum(long i) => (long)global::System.Math.Sign(i);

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
        public int compareTo(object o) => compareTo((Long)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
