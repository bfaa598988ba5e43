// Stand-in for java.text (Format, FieldPosition, ParsePosition, NumberFormat, DecimalFormat, DecimalFormatSymbols, DateFormat, SimpleDateFormat, DateFormatSymbols, MessageFormat) of the Java class library: Java patterns and HALF_EVEN rounding, written for 002's calls.
using System.Text;
using G = System.Collections.Generic;
using SRS = System.Runtime.Serialization;
using CI = System.Globalization.CultureInfo;

namespace java.text
{
    public class FieldPosition : java.lang.Object
    {
        /// <summary>
        /// The field number is dropped here; Java's FieldPosition keeps it, and format calls fill
        /// in its begin and end index.
        /// </summary>
        public FieldPosition(int field) { }
    }
    public class ParsePosition : java.lang.Object
    {
        int index, errorIndex = -1;
        public ParsePosition(int index) { this.index = index; }
        public virtual int getIndex() => index;
        public virtual void setIndex(int index) { this.index = index; }
        public virtual int getErrorIndex() => errorIndex;
        public virtual void setErrorIndex(int ei) { errorIndex = ei; }
    }
    [System.Serializable]
    public class ParseException : java.lang.Exception
    {
        /// <summary>
        /// The error offset is dropped here; Java keeps it for getErrorOffset.
        /// </summary>
        public ParseException(string s, int errorOffset) : base(s) { }
    }

    [System.Serializable]
    public abstract class Format : java.lang.Object, java.io.Serializable.__Interface
    {
        protected Format() { }
        public string format(object obj) => format(obj, new java.lang.StringBuffer(), new FieldPosition(0)).toString();
        public abstract java.lang.StringBuffer format(object obj, java.lang.StringBuffer toAppendTo, FieldPosition pos);
        /// <summary>
        /// Java declares this method abstract; here any subclass that does not override it reads
        /// nothing and reports failure at the start index.
        /// </summary>
        public virtual object parseObject(string source, ParsePosition pos) { pos.setErrorIndex(pos.getIndex()); return null; }
        public virtual object parseObject(string source)
        {
            var pos = new ParsePosition(0); var r = parseObject(source, pos);
            if (pos.getIndex() == 0) throw new ParseException("Format.parseObject(String) failed", pos.getErrorIndex());
            return r;
        }
        public override object clone() => MemberwiseClone();
    }

    [System.Serializable]
    public sealed class DecimalFormatSymbols : java.lang.Object, java.io.Serializable.__Interface
    {
        char decimalSeparator = '.', groupingSeparator = ',', minusSign = '-';
        public DecimalFormatSymbols() : this(java.util.Locale.getDefault()) { }
        public DecimalFormatSymbols(java.util.Locale locale)
        {
            var nf = Fmt.culture(locale).NumberFormat;
            if (nf.NumberDecimalSeparator.Length == 1) decimalSeparator = nf.NumberDecimalSeparator[0];
            if (nf.NumberGroupSeparator.Length == 1) groupingSeparator = nf.NumberGroupSeparator[0];
            if (nf.NegativeSign.Length == 1) minusSign = nf.NegativeSign[0];
        }
        public char getDecimalSeparator() => decimalSeparator;
        public void setDecimalSeparator(char c) { decimalSeparator = c; }
        public char getGroupingSeparator() => groupingSeparator;
        public char getMinusSign() => minusSign;
        public override object clone() => MemberwiseClone();
    }

    [System.Serializable]
    public abstract class NumberFormat : Format
    {
        protected NumberFormat() { }
        /// <summary>
        /// The pattern is the same for every locale here; Java takes it from the locale's data.
        /// </summary>
        public static NumberFormat getNumberInstance(java.util.Locale l) => new DecimalFormat("#,##0.###", new DecimalFormatSymbols(l));
        public abstract java.lang.StringBuffer format(double number, java.lang.StringBuffer toAppendTo, FieldPosition pos);
        public abstract java.lang.StringBuffer format(long number, java.lang.StringBuffer toAppendTo, FieldPosition pos);
        public override java.lang.StringBuffer format(object number, java.lang.StringBuffer toAppendTo, FieldPosition pos)
        {
            switch (number)
            {
                case java.lang.Long _: case java.lang.Integer _: case java.lang.Short _: case java.lang.Byte _:
                    return format(((java.lang.Number)number).longValue(), toAppendTo, pos);
                // BigDecimal and BigInteger values reach the double overload through doubleValue
                // here and may lose digits; Java's DecimalFormat formats them exactly.
                case java.lang.Number n: return format(n.doubleValue(), toAppendTo, pos);
                case long l: return format(l, toAppendTo, pos);
                case int i: return format(i, toAppendTo, pos);
                case short s: return format(s, toAppendTo, pos);
                case double d: return format(d, toAppendTo, pos);
                case float f: return format((double)f, toAppendTo, pos);
                case decimal m: return format((double)m, toAppendTo, pos);
                default: throw new java.lang.IllegalArgumentException("Cannot format given Object as a Number");
            }
        }
    }

    [System.Serializable]
    public class DecimalFormat : NumberFormat
    {
        DecimalFormatSymbols symbols;
        string posPrefix = "", posSuffix = "", negPrefix, negSuffix;
        int minInt = 1, minFrac, maxFrac = 3, groupSize = 3, multiplier = 1; bool grouping = true, showPoint;
        public DecimalFormat(string pattern) : this(pattern, new DecimalFormatSymbols()) { }
        public DecimalFormat(string pattern, DecimalFormatSymbols symbols) { this.symbols = (DecimalFormatSymbols)symbols.clone(); applyPattern(pattern); }
        public virtual DecimalFormatSymbols getDecimalFormatSymbols() => (DecimalFormatSymbols)symbols.clone();
        public virtual void setDecimalFormatSymbols(DecimalFormatSymbols s) { symbols = (DecimalFormatSymbols)s.clone(); }

        /// <summary>
        /// Malformed patterns such as two decimal points are accepted here without the
        /// IllegalArgumentException Java throws, and exponent, per-mille and currency signs get no
        /// special meaning.
        /// </summary>
        public virtual void applyPattern(string p)
        {
            var parts = Fmt.splitUnquoted(p, ';');
            parse(parts[0], out posPrefix, out posSuffix, true);
            if (parts.Count > 1) parse(parts[1], out negPrefix, out negSuffix, false); else { negPrefix = null; negSuffix = null; }
        }
        void parse(string p, out string prefix, out string suffix, bool setNumber)
        {
            var pre = new StringBuilder(); var suf = new StringBuilder(); var num = new StringBuilder();
            int phase = 0; bool q = false;
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '\'') { if (i + 1 < p.Length && p[i + 1] == '\'') { (phase == 0 ? pre : suf).Append('\''); i++; } else q = !q; continue; }
                if (!q && phase < 2 && "#0,.".IndexOf(c) >= 0) { phase = 1; num.Append(c); continue; }
                if (phase == 1) phase = 2;
                if (!q && c == '%') { if (setNumber) multiplier = 100; }
                (phase == 0 ? pre : suf).Append(c);
            }
            prefix = pre.ToString(); suffix = suf.ToString();
            if (!setNumber) return;
            var n = num.ToString(); int dot = n.IndexOf('.');
            var ip = dot >= 0 ? n.Substring(0, dot) : n; var fp = dot >= 0 ? n.Substring(dot + 1) : "";
            int lastComma = ip.LastIndexOf(',');
            grouping = lastComma >= 0; groupSize = grouping ? ip.Length - lastComma - 1 : 3;
            minInt = 0; foreach (var c in ip) if (c == '0') minInt++;
            minFrac = 0; maxFrac = 0; foreach (var c in fp) { if (c == '0') minFrac++; if (c == '0' || c == '#') maxFrac++; }
            showPoint = dot >= 0 && fp.Length == 0;
            if (!p.Contains("%")) multiplier = 1;
        }

        public override java.lang.StringBuffer format(double number, java.lang.StringBuffer sb, FieldPosition pos)
        {
            if (double.IsNaN(number)) return sb.append("NaN");
            bool neg = number < 0 || (number == 0 && 1 / number < 0);
            number = System.Math.Abs(number * multiplier);
            if (double.IsInfinity(number)) return sb.append(affix(neg, true) + "\u221E" + affix(neg, false));
            Fmt.exact(number, out var digits, out int intLen);
            return sb.append(compose(neg, digits, intLen));
        }
        public override java.lang.StringBuffer format(long number, java.lang.StringBuffer sb, FieldPosition pos)
        {
            bool neg = number < 0;
            var digits = ((decimal)number * multiplier).ToString(CI.InvariantCulture).TrimStart('-');
            return sb.append(compose(neg, digits, digits.Length));
        }
        string affix(bool neg, bool prefix) => neg ? (prefix ? negPrefix ?? symbols.getMinusSign() + posPrefix : negSuffix ?? posSuffix) : (prefix ? posPrefix : posSuffix);

        // digits/intLen: the exact decimal value; rounded HALF_EVEN to maxFrac, then laid out by the pattern.
        string compose(bool neg, string digits, int intLen)
        {
            if (intLen <= 0) { digits = new string('0', 1 - intLen) + digits; intLen = 1; }
            string ip = digits.Substring(0, intLen), fp = digits.Substring(intLen);
            if (fp.Length > maxFrac)
            {
                string rest = fp.Substring(maxFrac); fp = fp.Substring(0, maxFrac);
                bool up = rest[0] > '5' || (rest[0] == '5' && rest.Substring(1).TrimEnd('0').Length > 0);
                if (!up && rest[0] == '5') { var last = fp.Length > 0 ? fp[fp.Length - 1] : ip[ip.Length - 1]; up = (last - '0') % 2 == 1; }
                if (up)
                {
                    var all = (ip + fp).ToCharArray(); int i = all.Length - 1;
                    while (i >= 0 && all[i] == '9') all[i--] = '0';
                    string s = new string(all);
                    if (i >= 0) { all[i]++; s = new string(all); } else s = "1" + s;
                    ip = s.Substring(0, s.Length - fp.Length); fp = s.Substring(s.Length - fp.Length);
                }
            }
            ip = ip.TrimStart('0'); fp = fp.TrimEnd('0');
            while (fp.Length < minFrac) fp += "0";
            while (ip.Length < minInt) ip = "0" + ip;
            if (ip.Length == 0 && fp.Length == 0) ip = "0";
            if (grouping && groupSize > 0 && ip.Length > groupSize)
            {
                var g = new StringBuilder();
                for (int i = 0; i < ip.Length; i++) { if (i > 0 && (ip.Length - i) % groupSize == 0) g.Append(symbols.getGroupingSeparator()); g.Append(ip[i]); }
                ip = g.ToString();
            }
            var body = ip + (fp.Length > 0 || showPoint ? symbols.getDecimalSeparator() + fp : "");
            return affix(neg, true) + body + affix(neg, false);
        }

        public override object parseObject(string source, ParsePosition pos)
        {
            int i = pos.getIndex(); bool neg = false;
            string np = negPrefix ?? symbols.getMinusSign() + posPrefix;
            if (np.Length > 0 && string.CompareOrdinal(source, i, np, 0, np.Length) == 0 && (posPrefix.Length == 0 || !source.Substring(i).StartsWith(posPrefix) || np.Length > posPrefix.Length)) { neg = true; i += np.Length; }
            else if (source.Substring(i).StartsWith(posPrefix)) i += posPrefix.Length;
            var sb = new StringBuilder(); bool dot = false; int start = i;
            // NaN and the infinity sign are not read here, unlike Java's parse.
            for (; i < source.Length; i++)
            {
                char c = source[i];
                if (c >= '0' && c <= '9') sb.Append(c);
                else if (c == symbols.getDecimalSeparator() && !dot) { dot = true; sb.Append('.'); }
                else if (c == symbols.getGroupingSeparator() && grouping && !dot) continue;
                else break;
            }
            if (sb.Length == 0 || sb.ToString() == ".") { pos.setErrorIndex(start); return null; }
            var suf = neg ? negSuffix ?? posSuffix : posSuffix;
            if (suf.Length > 0) { if (!source.Substring(i).StartsWith(suf)) { pos.setErrorIndex(i); return null; } i += suf.Length; }
            pos.setIndex(i);
            double d = double.Parse(sb.ToString(), CI.InvariantCulture) / multiplier; if (neg) d = -d;
            // Java also gives a Long for whole values written with a decimal point, such as 1.0,
            // and for whole results after the multiplier, such as 100% under a percent pattern;
            // here both give a Double.
            if (!dot && multiplier == 1 && d == System.Math.Floor(d) && System.Math.Abs(d) < 9.2e18 && !(d == 0 && neg)) return java.lang.Long.valueOf((long)d);
            return java.lang.Double.valueOf(d);
        }
    }

    internal static class Fmt
    {
        internal static CI culture(java.util.Locale l)
        {
            if (l == null || l.getLanguage().Length == 0) return CI.InvariantCulture;
            try { return new CI(l.getCountry().Length > 0 ? l.getLanguage() + "-" + l.getCountry() : l.getLanguage()); } catch (System.Exception) { return CI.InvariantCulture; }
        }
        internal static G.List<string> splitUnquoted(string p, char sep)
        {
            var r = new G.List<string>(); bool q = false; int start = 0;
            for (int i = 0; i < p.Length; i++) { if (p[i] == '\'') q = !q; else if (p[i] == sep && !q) { r.Add(p.Substring(start, i - start)); start = i + 1; } }
            r.Add(p.Substring(start)); return r;
        }
        // Exact decimal digits of a non-negative double (value = digits with intLen integer digits; intLen may be <= 0).
        internal static void exact(double d, out string digits, out int intLen)
        {
            long bits = System.BitConverter.DoubleToInt64Bits(d);
            int exp = (int)((bits >> 52) & 0x7FF); long man = bits & 0xFFFFFFFFFFFFFL;
            if (exp == 0) exp = 1; else man |= 1L << 52;
            exp -= 1075;
            if (man == 0) { digits = "0"; intLen = 1; return; }
            while ((man & 1) == 0 && exp < 0) { man >>= 1; exp++; }
            var a = new G.List<int>();
            for (ulong m = (ulong)man; m > 0; m /= 10) a.Add((int)(m % 10));
            int mul = exp >= 0 ? 2 : 5, times = System.Math.Abs(exp);
            for (int t = 0; t < times; t++)
            {
                int carry = 0;
                for (int i = 0; i < a.Count; i++) { int v = a[i] * mul + carry; a[i] = v % 10; carry = v / 10; }
                while (carry > 0) { a.Add(carry % 10); carry /= 10; }
            }
            var sb = new StringBuilder(a.Count);
            for (int i = a.Count - 1; i >= 0; i--) sb.Append((char)('0' + a[i]));
            digits = sb.ToString(); intLen = exp >= 0 ? digits.Length : digits.Length - times;
        }
    }

    [System.Serializable]
    public class DateFormatSymbols : java.lang.Object, java.io.Serializable.__Interface
    {
        internal readonly System.Globalization.DateTimeFormatInfo info;
        public DateFormatSymbols(java.util.Locale locale) { var c = Fmt.culture(locale); info = (c == CI.InvariantCulture ? new CI("en-US") : c).DateTimeFormat; }
    }

    [System.Serializable]
    public abstract class DateFormat : Format
    {
        public const int SHORT = 3;
        protected java.util.Calendar calendar;
        protected DateFormat() { }
        public string format(java.util.Date date) => format(date, new java.lang.StringBuffer(), new FieldPosition(0)).toString();
        public abstract java.lang.StringBuffer format(java.util.Date date, java.lang.StringBuffer toAppendTo, FieldPosition fieldPosition);
        public override java.lang.StringBuffer format(object obj, java.lang.StringBuffer toAppendTo, FieldPosition fieldPosition)
        {
            if (obj is java.util.Date d) return format(d, toAppendTo, fieldPosition);
            if (obj is java.lang.Number n) return format(new java.util.Date(n.longValue()), toAppendTo, fieldPosition);
            throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
        }
        // The short date ("M/d/yy" in English, else the culture's short date).
        public static DateFormat getDateInstance(int style, java.util.Locale aLocale)
        {
            // Only SHORT is accepted here; Java also takes FULL, LONG and MEDIUM.
            if (style != SHORT) throw new java.lang.IllegalArgumentException("Illegal date style " + style);
            return new SimpleDateFormat(aLocale.getLanguage().Length == 0 || aLocale.getLanguage() == "en" ? "M/d/yy" : Fmt.culture(aLocale).DateTimeFormat.ShortDatePattern.Replace("yyyy", "yy"), aLocale);
        }
        // MessageFormat's dates: the short date and time ("M/d/yy, h:mm a" in English, else the culture's short date).
        internal static DateFormat shortDateTime(java.util.Locale l)
        {
            string date = l.getLanguage().Length == 0 || l.getLanguage() == "en" ? "M/d/yy" : Fmt.culture(l).DateTimeFormat.ShortDatePattern.Replace("yyyy", "yy").Replace("tt", "a");
            return new SimpleDateFormat(date + ", h:mm a", l);
        }
    }

    /// <summary>
    /// Only formatting is done here: parsing falls to Format.parseObject, which reads nothing,
    /// while Java's SimpleDateFormat parses dates.
    /// </summary>
    [System.Serializable]
    public class SimpleDateFormat : DateFormat
    {
        string pattern; DateFormatSymbols syms;
        public SimpleDateFormat(string pattern) : this(pattern, java.util.Locale.getDefault()) { }
        public SimpleDateFormat(string pattern, java.util.Locale locale) : this(pattern, new DateFormatSymbols(locale)) { }
        public SimpleDateFormat(string pattern, DateFormatSymbols formatSymbols)
        {
            syms = formatSymbols; calendar = java.util.Calendar.getInstance();
            applyPattern(pattern);
        }
        public virtual void applyPattern(string p)
        {
            if (p == null) throw new java.lang.NullPointerException();
            bool q = false;
            // An unclosed quote is accepted here, where Java throws an IllegalArgumentException.
            for (int i = 0; i < p.Length; i++) { char c = p[i]; if (c == '\'') q = !q; else if (!q && ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')) && "GyYMLwWDdFEuaHkKhmsSzZX".IndexOf(c) < 0) throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'"); }
            pattern = p;
        }
        System.TimeZoneInfo zone => calendar.getTimeZone().info;
        public override java.lang.StringBuffer format(java.util.Date date, java.lang.StringBuffer sb, FieldPosition pos)
        {
            var t = System.TimeZoneInfo.ConvertTimeFromUtc(java.util.Date.toDateTimeUtc(date.getTime()), zone);
            var f = syms.info; var o = new StringBuilder();
            for (int i = 0; i < pattern.Length;)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    int j = i + 1;
                    if (j < pattern.Length && pattern[j] == '\'') { o.Append('\''); i += 2; continue; }
                    while (j < pattern.Length) { if (pattern[j] == '\'') { if (j + 1 < pattern.Length && pattern[j + 1] == '\'') { o.Append('\''); j += 2; continue; } break; } o.Append(pattern[j++]); }
                    i = j + 1; continue;
                }
                if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))) { o.Append(c); i++; continue; }
                int n = 1; while (i + n < pattern.Length && pattern[i + n] == c) n++;
                i += n;
                switch (c)
                {
                    // The era here, like the AM/PM marker below, is fixed English text; Java takes
                    // both from the locale's symbols.
                    case 'G': o.Append(t.Year > 0 ? "AD" : "BC"); break;
                    // Y is printed as the calendar year here, not Java's week-based year.
                    case 'y': case 'Y': o.Append(n == 2 ? (t.Year % 100).ToString("00") : t.Year.ToString().PadLeft(n, '0')); break;
                    case 'M': case 'L': o.Append(n >= 4 ? f.GetMonthName(t.Month) : n == 3 ? f.GetAbbreviatedMonthName(t.Month) : t.Month.ToString().PadLeft(n, '0')); break;
                    case 'd': o.Append(t.Day.ToString().PadLeft(n, '0')); break;
                    case 'D': o.Append(t.DayOfYear.ToString().PadLeft(n, '0')); break;
                    case 'E': o.Append(n >= 4 ? f.GetDayName(t.DayOfWeek) : f.GetAbbreviatedDayName(t.DayOfWeek)); break;
                    case 'u': o.Append((t.DayOfWeek == 0 ? 7 : (int)t.DayOfWeek).ToString().PadLeft(n, '0')); break;
                    case 'F': o.Append(((t.Day - 1) / 7 + 1).ToString().PadLeft(n, '0')); break;
                    // Weeks here always start on Sunday with the first-day rule; Java uses the
                    // calendar's locale-dependent first day of week and minimal days, and W below
                    // does the same.
                    case 'w': o.Append(CI.InvariantCulture.Calendar.GetWeekOfYear(t, System.Globalization.CalendarWeekRule.FirstDay, System.DayOfWeek.Sunday).ToString().PadLeft(n, '0')); break;
                    case 'W': o.Append(((t.Day + (int)new System.DateTime(t.Year, t.Month, 1).DayOfWeek - 1) / 7 + 1).ToString().PadLeft(n, '0')); break;
                    case 'a': o.Append(t.Hour < 12 ? "AM" : "PM"); break;
                    case 'H': o.Append(t.Hour.ToString().PadLeft(n, '0')); break;
                    case 'k': o.Append((t.Hour == 0 ? 24 : t.Hour).ToString().PadLeft(n, '0')); break;
                    case 'K': o.Append((t.Hour % 12).ToString().PadLeft(n, '0')); break;
                    case 'h': o.Append((t.Hour % 12 == 0 ? 12 : t.Hour % 12).ToString().PadLeft(n, '0')); break;
                    case 'm': o.Append(t.Minute.ToString().PadLeft(n, '0')); break;
                    case 's': o.Append(t.Second.ToString().PadLeft(n, '0')); break;
                    case 'S': o.Append(t.Millisecond.ToString().PadLeft(n, '0')); break;
                    // Java prints short names such as PST for fewer than four letters; here the
                    // .NET zone's full standard or daylight name is used for any count.
                    case 'z': o.Append(zone.IsDaylightSavingTime(t) ? zone.DaylightName : zone.StandardName); break;
                    // Java's Z always gives the four-digit form like -0800; here ZZZ adds a colon.
                    case 'Z': case 'X':
                        {
                            var off = zone.GetUtcOffset(t);
                            if (c == 'X' && off == System.TimeSpan.Zero) { o.Append('Z'); break; }
                            o.Append(off < System.TimeSpan.Zero ? '-' : '+').Append(System.Math.Abs(off.Hours).ToString("00"));
                            if (c == 'Z' || n >= 2) o.Append(n == 3 ? ":" : "").Append(System.Math.Abs(off.Minutes).ToString("00"));
                            break;
                        }
                }
            }
            return sb.append(o.ToString());
        }
    }

    [System.Serializable]
    public class MessageFormat : Format
    {
        java.util.Locale locale; string pattern;
        public MessageFormat(string pattern) : this(pattern, java.util.Locale.getDefault()) { }
        public MessageFormat(string pattern, java.util.Locale locale) { this.locale = locale; applyPattern(pattern); }
        public virtual void setLocale(java.util.Locale locale) { this.locale = locale; }
        public virtual void applyPattern(string pattern)
        {
            // Checks the braces now, as Java does when the pattern is applied.
            int depth = 0; bool q = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'' && depth == 0) { if (i + 1 < pattern.Length && pattern[i + 1] == '\'') i++; else q = !q; }
                else if (!q && c == '{') depth++;
                else if (!q && c == '}' && depth > 0) depth--;
            }
            if (depth != 0) throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
            this.pattern = pattern;
        }
        public override java.lang.StringBuffer format(object arguments, java.lang.StringBuffer result, FieldPosition pos) => format((object[])arguments, result, pos);
        public java.lang.StringBuffer format(object[] args, java.lang.StringBuffer result, FieldPosition pos)
        {
            var o = new StringBuilder(); bool q = false;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'') { if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { o.Append('\''); i++; } else q = !q; continue; }
                if (q || c != '{') { o.Append(c); continue; }
                int depth = 1, j = i + 1;
                for (; j < pattern.Length && depth > 0; j++) { if (pattern[j] == '{') depth++; else if (pattern[j] == '}') depth--; }
                var spec = pattern.Substring(i + 1, j - i - 2); i = j - 1;
                // Only the argument number is used: a format type or style after it, such as
                // {0,number,integer}, is ignored here, while Java applies it.
                var parts = spec.Split(new[] { ',' }, 3);
                // Java rejects a bad argument number when the pattern is applied; here only when
                // formatting.
                if (!int.TryParse(parts[0].Trim(), out int idx) || idx < 0) throw new java.lang.IllegalArgumentException("can't parse argument number: " + parts[0]);
                if (args == null || idx >= args.Length) { o.Append('{').Append(parts[0].Trim()).Append('}'); continue; }
                o.Append(arg(args[idx]));
            }
            return result.append(o.ToString());
        }
        // The callers' patterns hold plain {n} elements: numbers and dates take the locale's default form.
        string arg(object a)
        {
            if (a == null) return "null";
            if (a is java.lang.Number || a is int || a is long || a is double || a is float || a is short) return NumberFormat.getNumberInstance(locale).format(a);
            if (a is java.util.Date) return DateFormat.shortDateTime(locale).format(a);
            if (a is string s) return s;
            return java.lang.Object.instancehelper_toString(a);
        }
    }
}
