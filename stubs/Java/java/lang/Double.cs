// Stand-in for java.lang.Double (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    /// <summary>
    /// Boxes a double with Java's parsing, bit-based equality and ordering, so NaN equals itself
    /// and -0.0 sorts below 0.0.
    /// </summary>
    [global::System.Serializable]
    public sealed class Double : Number, Comparable
    {
        public const double MIN_VALUE = double.Epsilon;
        readonly double value;

        public Double(double value) { this.value = value; }
        public Double(string s) { value = parseDouble(s); }

        internal static double parseText(string s, bool asFloat)
        {
            if (s == null) throw new NullPointerException();
            string t = String.instancehelper_trim(s);
            string u = t.Length > 0 && "dDfF".IndexOf(t[t.Length - 1]) >= 0 && t.Length > 1 && t[t.Length - 2] != 'e' && t[t.Length - 2] != 'E'
                ? t.Substring(0, t.Length - 1) : t;
            string body = u.TrimStart('+', '-');
            bool neg = u.StartsWith("-");
            if (u.Length - body.Length <= 1)
            {
                if (body == "Infinity") return neg ? double.NegativeInfinity : double.PositiveInfinity;
                if (body == "NaN") return double.NaN;
                // Only decimal text passes, while Java also parses hexadecimal literals such as
                // "0x1.8p1", which throw NumberFormatException here.
                if (body.Length > 0 && (char.IsDigit(body[0]) || body[0] == '.')
                    && double.TryParse(u, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out double d))
                    return d;
            }
            throw new NumberFormatException(t.Length == 0 ? "empty String" : "For input string: \"" + s + "\"");
        }

        public static double parseDouble(string s) => parseText(s, false);
        public static Double valueOf(double d) => new Double(d);
        public static Double valueOf(string s) => new Double(parseDouble(s));
        public static string toString(double d) => JavaText.dbl(d);
        public static int compare(double a, double b) => a < b ? -1 : a > b ? 1 : doubleToLongBits(a).CompareTo(doubleToLongBits(b));
        public static long doubleToLongBits(double d) => double.IsNaN(d) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d);
        public static int hashCode(double d) { long b = doubleToLongBits(d); return (int)(b ^ (long)((ulong)b >> 32)); }

        public override int intValue() => global::IKVM.Runtime.ByteCodeHelper.d2i(value);
        public override long longValue() => global::IKVM.Runtime.ByteCodeHelper.d2l(value);
        public override float floatValue() => (float)value;
        public override double doubleValue() => value;

        public override bool equals(object obj) => obj is Double o && doubleToLongBits(o.value) == doubleToLongBits(value);
        public override int hashCode() => hashCode(value);
        public override string toString() => toString(value);
        public int compareTo(Double o) => compare(value, o.value);
        public int compareTo(object o) => compareTo((Double)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
