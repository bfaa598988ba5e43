// Stand-in for java.lang.Byte (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    /// <summary>
    /// Stores a .NET byte but reads it as a signed sbyte everywhere except byteValue, so 0xFF
    /// prints, hashes and compares as -1, as in Java.
    /// </summary>
    [global::System.Serializable]
    public sealed class Byte : Number, Comparable
    {
        static readonly Byte[] cache = new Byte[256];

        readonly byte value;

        public Byte(byte value) { this.value = value; }

        public static byte parseByte(string s) => parseByte(s, 10);
        public static byte parseByte(string s, int radix) => (byte)(sbyte)Number.parse(s, radix, sbyte.MinValue, sbyte.MaxValue);
        public static Byte valueOf(byte value)
        {
            long k = (sbyte)value;
            if (k < -128 || k > 127) return new Byte(value);
            return cache[k + 128] ?? (cache[k + 128] = new Byte(value));
        }
        public static string toString(byte value) => ((sbyte)value).ToString(CultureInfo.InvariantCulture);

        public override byte byteValue() => value;
        public override short shortValue() => (sbyte)value;
        public override int intValue() => (sbyte)value;
        public override long longValue() => (sbyte)value;
        public override float floatValue() => (sbyte)value;
        public override double doubleValue() => (sbyte)value;

        public override bool equals(object obj) => obj is Byte o && o.value == value;
        public override int hashCode() => (sbyte)value;
        public override string toString() => toString(value);
        public int compareTo(Byte o) => ((sbyte)value).CompareTo((sbyte)o.value);
        public int compareTo(object o) => compareTo((Byte)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
