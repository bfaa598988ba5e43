// Stand-in for java.lang.Integer (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    [global::System.Serializable]
    public sealed class Integer : Number, Comparable
    {
        static readonly Integer[] cache = new Integer[256];

        readonly int value;

        public Integer(int value) { this.value = value; }
        public Integer(string s) { value = parseInt(s); }

        public static int parseInt(string s) => parseInt(s, 10);
        public static int parseInt(string s, int radix) => (int)Number.parse(s, radix, int.MinValue, int.MaxValue);
        public static Integer valueOf(string s) => valueOf(parseInt(s));
        public static Integer valueOf(int value)
        {
            long k = value;
            // Cache bounds are fixed at -128..127; Java can raise the upper one through a system
            // property.
            if (k < -128 || k > 127) return new Integer(value);
            return cache[k + 128] ?? (cache[k + 128] = new Integer(value));
        }
        public static string toString(int value) => ((long)value).ToString(CultureInfo.InvariantCulture);
        public static string toHexString(int i) => i.ToString("x", CultureInfo.InvariantCulture);
        public static string toString(int i, int radix) => Number.toString(i, radix);

        public override byte byteValue() => (byte)value;
        public override short shortValue() => (short)value;
        public override int intValue() => value;
        public override long longValue() => value;
        public override float floatValue() => value;
        public override double doubleValue() => value;

        public override bool equals(object obj) => obj is Integer o && o.value == value;
        public override int hashCode() => value;
        public override string toString() => toString(value);
        public int compareTo(Integer o) => value.CompareTo(o.value);
        public int compareTo(object o) => compareTo((Integer)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
