// Stand-in helpers for the Java class library: Java's string conversion of values, Java number text and regular
// expressions over .NET (used by java.lang.String, the boxes and the builders).
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
    public static class JavaText
    {
        public static string str(object o)
        {
            switch (o)
            {
                case null: return "null";
                case string s: return s;
                case Object jo: return jo.toString();
                case global::System.Exception e: return Throwable.instancehelper_toString(e);
                case bool b: return b ? "true" : "false";
                case double d: return dbl(d);
                case float f: return flt(f);
                case char c: return c.ToString();
                case global::System.IFormattable fm when !(o is global::System.Enum): return fm.ToString(null, CultureInfo.InvariantCulture);
                case global::System.Array a: return arrayPrefix(a.GetType()) + "@" + Integer.toHexString(global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a));
                default: return o.ToString();
            }
        }

        static string arrayPrefix(global::System.Type t)
        {
            var e = t.GetElementType();
            string code = e == typeof(int) ? "I" : e == typeof(long) ? "J" : e == typeof(double) ? "D" : e == typeof(float) ? "F"
                : e == typeof(bool) ? "Z" : e == typeof(char) ? "C" : e == typeof(byte) || e == typeof(sbyte) ? "B" : e == typeof(short) ? "S"
                : e.IsArray ? arrayPrefix(e) : "L" + Class.of(e).getName() + ";";
            return "[" + code;
        }

        public static string dbl(double d)
        {
            string r = null;
            for (int p = 15; p <= 17; p++)
            {
                r = d.ToString("E" + (p - 1), CultureInfo.InvariantCulture);
                if (double.TryParse(r, NumberStyles.Float, CultureInfo.InvariantCulture, out double back) && back == d) break;
            }
            return num(d, r);
        }

        public static string flt(float f)
        {
            string r = null;
            for (int p = 6; p <= 9; p++)
            {
                r = f.ToString("E" + (p - 1), CultureInfo.InvariantCulture);
                if (float.TryParse(r, NumberStyles.Float, CultureInfo.InvariantCulture, out float back) && back == f) break;
            }
            return num(f, r);
        }

        static string num(double d, string r)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsPositiveInfinity(d)) return "Infinity";
            if (double.IsNegativeInfinity(d)) return "-Infinity";
            if (d == 0) return 1 / d < 0 ? "-0.0" : "0.0";
            bool neg = r[0] == '-';
            if (neg) r = r.Substring(1);
            int exp = 0, ei = r.IndexOfAny(new[] { 'E', 'e' });
            if (ei >= 0) { exp = int.Parse(r.Substring(ei + 1), CultureInfo.InvariantCulture); r = r.Substring(0, ei); }
            int dot = r.IndexOf('.');
            string digits = dot >= 0 ? r.Remove(dot, 1) : r;
            int pointPos = (dot >= 0 ? dot : r.Length) + exp;
            int lead = 0;
            while (lead < digits.Length - 1 && digits[lead] == '0') { lead++; pointPos--; }
            digits = digits.Substring(lead).TrimEnd('0');
            if (digits.Length == 0) digits = "0";
            var sb = new global::System.Text.StringBuilder();
            if (neg) sb.Append('-');
            double a = global::System.Math.Abs(d);
            if (a >= 1e-3 && a < 1e7)
            {
                if (pointPos <= 0) { sb.Append("0.").Append('0', -pointPos).Append(digits); }
                else if (pointPos >= digits.Length) { sb.Append(digits).Append('0', pointPos - digits.Length).Append(".0"); }
                else { sb.Append(digits, 0, pointPos).Append('.').Append(digits, pointPos, digits.Length - pointPos); }
            }
            else
            {
                sb.Append(digits[0]).Append('.');
                sb.Append(digits.Length > 1 ? digits.Substring(1) : "0");
                sb.Append('E').Append((pointPos - 1).ToString(CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        static readonly ConcurrentDictionary<string, Regex> cache = new ConcurrentDictionary<string, Regex>();

        public static Regex regex(string javaPattern)
        {
            if (javaPattern == null) throw new NullPointerException();
            return cache.GetOrAdd(javaPattern, p =>
            {
                // The pattern reaches .NET unchanged, so Java-only syntax such as possessive
                // quantifiers (a*+) or \p{Alpha} is rejected here. The error always says index 0,
                // where Java's PatternSyntaxException gives the real position.
                try { return new Regex(p, RegexOptions.CultureInvariant); }
                catch (global::System.ArgumentException e) { throw new IllegalArgumentException(e.Message + " near index 0\n" + p); }
            });
        }

        public static string replacement(string javaRep, Regex re)
        {
            if (javaRep == null) throw new NullPointerException();
            var sb = new global::System.Text.StringBuilder();
            for (int i = 0; i < javaRep.Length; i++)
            {
                char c = javaRep[i];
                if (c == '\\')
                {
                    if (++i >= javaRep.Length) throw new IllegalArgumentException("character to be escaped is missing");
                    char n = javaRep[i];
                    sb.Append(n == '$' ? "$$" : n.ToString());
                }
                else if (c == '$')
                {
                    if (i + 1 < javaRep.Length && javaRep[i + 1] == '{')
                    {
                        int end = javaRep.IndexOf('}', i);
                        sb.Append(javaRep, i, end - i + 1);
                        i = end;
                        continue;
                    }
                    if (i + 1 >= javaRep.Length || !char.IsDigit(javaRep[i + 1])) throw new IllegalArgumentException("Illegal group reference");
                    int max = 0;
                    foreach (int g in re.GetGroupNumbers()) if (g > max) max = g;
                    int group = javaRep[++i] - '0';
                    while (i + 1 < javaRep.Length && char.IsDigit(javaRep[i + 1]) && group * 10 + (javaRep[i + 1] - '0') <= max) group = group * 10 + (javaRep[++i] - '0');
                    if (group > max) throw new IndexOutOfBoundsException("No group " + group);
                    sb.Append("${").Append(group.ToString(CultureInfo.InvariantCulture)).Append('}');
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static string[] split(string s, string regex, int limit)
        {
            var re = JavaText.regex(regex);
            var parts = new global::System.Collections.Generic.List<string>();
            int start = 0;
            Match m = re.Match(s);
            while (m.Success && (limit <= 0 || parts.Count < limit - 1))
            {
                if (m.Length == 0 && m.Index == 0) { m = m.NextMatch(); continue; }
                if (m.Length == 0 && m.Index >= s.Length) break;
                parts.Add(s.Substring(start, m.Index - start));
                start = m.Index + m.Length;
                m = m.NextMatch();
            }
            if (parts.Count == 0 && start == 0) return new[] { s };
            parts.Add(s.Substring(start));
            if (limit == 0) while (parts.Count > 0 && parts[parts.Count - 1].Length == 0) parts.RemoveAt(parts.Count - 1);
            return parts.ToArray();
        }
    }
}
