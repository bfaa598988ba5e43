// Stand-in for java.lang.Short (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Short : Number, Comparable
    {
        static readonly Short[] cache = new Short[256];

        readonly short value;

        public Short(short value) { this.value = value; }

        public static short parseShort(string s) => parseShort(s, 10);
        public static short parseShort(string s, int radix) => (short)Number.parse(s, radix, short.MinValue, short.MaxValue);
        public static Short valueOf(short value)
        {
            long k = value;
            if (k < -128 || k > 127) return new Short(value);
            return cache[k + 128] ?? (cache[k + 128] = new Short(value));
        }
        public static string toString(short value) => ((long)value).ToString(CultureInfo.InvariantCulture);

        public override byte byteValue() => (byte)value;
        public override short shortValue() => value;
        public override int intValue() => value;
        public override long longValue() => value;
        public override float floatValue() => value;
        public override double doubleValue() => value;

        public override bool equals(object obj) => obj is Short o && o.value == value;
        public override int hashCode() => value;
        public override string toString() => toString(value);
        public int compareTo(Short o) => value.CompareTo(o.value);
        /// <summary>
        /// A null or non-Short argument raises .NET exceptions, not NullPointerException or
        /// ClassCastException.
        /// </summary>
        public int compareTo(object o) => compareTo((Short)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
