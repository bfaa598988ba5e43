// Stand-in for the java.util.Formatter format strings (Java class library) behind String.format/printf:
// %[index$][flags][width][.precision]conversion with s, d, f, e, g, x, o, c, b, h, n and %.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
    public static class JavaFormat
    {
        static readonly Regex spec = new Regex(@"%(\d+\$|<)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

        public static string format(string fmt, params object[] args)
        {
            if (fmt == null) throw new NullPointerException();
            args = args ?? new object[] { null };
            var sb = new global::System.Text.StringBuilder();
            int pos = 0, next = 0, last = -1;
            foreach (Match m in spec.Matches(fmt))
            {
                sb.Append(fmt, pos, m.Index - pos);
                pos = m.Index + m.Length;
                string flags = m.Groups[2].Value;
                char conv = m.Groups[5].Value[0];
                if (conv == 'n') { sb.Append(global::System.Environment.NewLine); continue; }
                if (conv == '%') { sb.Append(pad("%", flags, m.Groups[3].Value)); continue; }
                int idx = m.Groups[1].Value == "<" ? last : m.Groups[1].Success ? int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1 : next++;
                last = idx;
                if (idx < 0 || idx >= args.Length) throw new IllegalArgumentException("Format specifier '" + m.Value + "'");
                object a = args[idx];
                int prec = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.Substring(1)) : -1;
                string s = one(a, char.ToLowerInvariant(conv), flags, prec);
                if (char.IsUpper(conv)) s = s.ToUpperInvariant();
                sb.Append(pad(s, flags, m.Groups[3].Value));
            }
            sb.Append(fmt, pos, fmt.Length - pos);
            return sb.ToString();
        }

        static string pad(string s, string flags, string width)
        {
            if (width.Length == 0) return s;
            int w = int.Parse(width);
            if (s.Length >= w) return s;
            if (flags.Contains("-")) return s.PadRight(w);
            if (flags.Contains("0"))
            {
                int signLen = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0;
                return s.Substring(0, signLen) + new string('0', w - s.Length) + s.Substring(signLen);
            }
            return s.PadLeft(w);
        }

        static string one(object a, char conv, string flags, int prec)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (conv)
            {
                case 'b': return a == null ? "false" : a is bool b ? (b ? "true" : "false") : "true";
                case 'h': return a == null ? "null" : Integer.toHexString(Object.instancehelper_hashCode(a));
                case 'c': return a == null ? "null" : a is char ch ? ch.ToString() : char.ConvertFromUtf32(global::System.Convert.ToInt32(unbox(a)));
                case 's':
                    {
                        string s = JavaText.str(a);
                        return prec >= 0 && prec < s.Length ? s.Substring(0, prec) : s;
                    }
                case 'd':
                    {
                        if (a == null) return "null";
                        long v = global::System.Convert.ToInt64(unbox(a));
                        string s = global::System.Math.Abs((decimal)v).ToString(flags.Contains(",") ? "#,0" : "0", inv);
                        return sign(v < 0, s, flags);
                    }
                case 'x':
                case 'o':
                    {
                        if (a == null) return "null";
                        object u = unbox(a);
                        long v = global::System.Convert.ToInt64(u);
                        string s = conv == 'x'
                            ? (u is long ? v.ToString("x", inv) : ((int)v).ToString("x", inv))
                            : global::System.Convert.ToString(u is long ? v : (long)(uint)(int)v, 8);
                        return (flags.Contains("#") ? (conv == 'x' ? "0x" : "0") : "") + s;
                    }
                case 'f':
                case 'e':
                case 'g':
                    {
                        if (a == null) return "null";
                        double v = global::System.Convert.ToDouble(unbox(a), inv);
                        if (double.IsNaN(v)) return "NaN";
                        if (double.IsInfinity(v)) return sign(v < 0, "Infinity", flags);
                        if (prec < 0) prec = 6;
                        string s;
                        if (conv == 'f') s = global::System.Math.Abs(v).ToString((flags.Contains(",") ? "#,0." : "0.") + new string('0', prec), inv).TrimEnd('.');
                        else if (conv == 'e') s = global::System.Math.Abs(v).ToString("0." + new string('0', prec) + "e+00", inv).Replace(".e", "e");
                        else
                        {
                            double av = global::System.Math.Abs(v);
                            if (prec == 0) prec = 1;
                            s = av != 0 && (av < 1e-4 || av >= global::System.Math.Pow(10, prec))
                                ? av.ToString("0." + new string('0', prec - 1) + "e+00", inv).Replace(".e", "e")
                                : av.ToString("0." + new string('0', global::System.Math.Max(0, prec - 1 - (av == 0 ? 0 : (int)global::System.Math.Floor(global::System.Math.Log10(av))))), inv).TrimEnd('.');
                        }
                        return sign(v < 0 || (v == 0 && 1 / v < 0), s, flags);
                    }
                default: throw new IllegalArgumentException("Conversion = '" + conv + "'");
            }
        }

        static string sign(bool neg, string s, string flags)
        {
            if (neg) return flags.Contains("(") ? "(" + s + ")" : "-" + s;
            return flags.Contains("+") ? "+" + s : flags.Contains(" ") ? " " + s : s;
        }

        static object unbox(object a)
        {
            switch (a)
            {
                case Integer i: return i.intValue();
                case Long l: return l.longValue();
                case Short s: return s.shortValue();
                case Byte b: return b.byteValue();
                case Double d: return d.doubleValue();
                case Float f: return f.floatValue();
                case Character c: return (int)c.charValue();
                case Number n: return n.doubleValue();
                default: return a;
            }
        }
    }
}
