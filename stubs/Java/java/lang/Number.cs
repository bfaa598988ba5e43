// Stand-in for java.lang.Number (Java class library), written for 002's calls; also holds the integer parsing and
// radix formatting the boxes share.

namespace java.lang
{
    [global::System.Serializable]
    public abstract class Number : Object
    {
        protected Number() { }

        public abstract int intValue();
        public abstract long longValue();
        public abstract float floatValue();
        public abstract double doubleValue();
        public virtual byte byteValue() => (byte)intValue();
        public virtual short shortValue() => (short)intValue();

        internal static long parse(string s, int radix, long min, long max)
        {
            if (s == null) throw new NumberFormatException("null");
            // Java's message here reads "radix 37 greater than Character.MAX_RADIX" or "radix 1
            // less than Character.MIN_RADIX", not "out of range".
            if (radix < 2 || radix > 36) throw new NumberFormatException("radix " + radix + " out of range");
            int i = 0, n = s.Length;
            bool neg = false;
            if (n > 0 && (s[0] == '-' || s[0] == '+')) { neg = s[0] == '-'; i = 1; }
            if (i >= n) throw new NumberFormatException("For input string: \"" + s + "\"");
            decimal acc = 0;
            for (; i < n; i++)
            {
                int d = Character.digit(s[i], radix);
                if (d < 0) throw new NumberFormatException("For input string: \"" + s + "\"" + (radix != 10 ? " under radix " + radix : ""));
                acc = acc * radix + d;
                if (acc > (decimal)max + 1) throw new NumberFormatException("For input string: \"" + s + "\"" + (radix != 10 ? " under radix " + radix : ""));
            }
            if (neg) acc = -acc;
            if (acc < min || acc > max) throw new NumberFormatException("For input string: \"" + s + "\"" + (radix != 10 ? " under radix " + radix : ""));
            return (long)acc;
        }

        internal static string toString(long v, int radix)
        {
            if (radix < 2 || radix > 36) radix = 10;
            if (v == 0) return "0";
            var sb = new global::System.Text.StringBuilder();
            bool neg = v < 0;
            ulong u = neg ? (ulong)(-(v + 1)) + 1 : (ulong)v;
            while (u > 0) { sb.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(u % (ulong)radix)]); u /= (ulong)radix; }
            if (neg) sb.Insert(0, '-');
            return sb.ToString();
        }
    }
}
