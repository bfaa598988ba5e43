// Stand-in for the java.util.Formatter format strings (Java class library) behind printf, as 002 uses them:
// %[-][width][.precision]conversion with s, d, f, n and %.
using System.Globalization;
using System.Text.RegularExpressions;

namespace java.lang
{
    public static class JavaFormat
    {
        static readonly Regex spec = new Regex(@"%(-?)(\d+)?(\.\d+)?([sdfn%])");

        public static string format(string fmt, params object[] args)
        {
            if (fmt == null) throw new NullPointerException();
            args = args ?? new object[] { null };
            var sb = new global::System.Text.StringBuilder();
            int pos = 0, next = 0;
            // Other specifiers, such as %x, don't match and stay in the output as plain text,
            // where Java's Formatter would format them.
            foreach (Match m in spec.Matches(fmt))
            {
                sb.Append(fmt, pos, m.Index - pos);
                pos = m.Index + m.Length;
                char conv = m.Groups[4].Value[0];
                string s;
                if (conv == 'n') s = global::System.Environment.NewLine;
                else if (conv == '%') s = "%";
                else
                {
                    if (next >= args.Length) throw new IllegalArgumentException("Format specifier '" + m.Value + "'");
                    int prec = m.Groups[3].Success ? int.Parse(m.Groups[3].Value.Substring(1)) : -1;
                    s = one(args[next++], conv, prec);
                }
                if (m.Groups[2].Success)
                {
                    int w = int.Parse(m.Groups[2].Value);
                    s = m.Groups[1].Value == "-" ? s.PadRight(w) : s.PadLeft(w);
                }
                sb.Append(s);
            }
            sb.Append(fmt, pos, fmt.Length - pos);
            return sb.ToString();
        }

        static string one(object a, char conv, int prec)
        {
            if (conv == 's')
            {
                string s = JavaText.str(a);
                return prec >= 0 && prec < s.Length ? s.Substring(0, prec) : s;
            }
            if (a == null) return "null";
            if (a is Number n) a = conv == 'd' ? (object)n.longValue() : n.doubleValue();
            // A double under %d becomes a long here, where Java throws
            // IllegalFormatConversionException.
            if (conv == 'd') return global::System.Convert.ToInt64(a, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            double v = global::System.Convert.ToDouble(a, CultureInfo.InvariantCulture);
            if (double.IsNaN(v)) return "NaN";
            if (double.IsInfinity(v)) return v < 0 ? "-Infinity" : "Infinity";
            return v.ToString("F" + (prec < 0 ? 6 : prec), CultureInfo.InvariantCulture);
        }
    }
}
