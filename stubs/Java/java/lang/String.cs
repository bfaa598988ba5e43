// Stand-in for java.lang.String (Java class library), written for 002's calls: static helpers over System.String
// with Java semantics (hashCode, compareTo, trim, regular expressions, bounds checks).
using System.Globalization;
using System.Text;

namespace java.lang
{
    public static class String
    {
        static string nn(string s) => s ?? throw new NullPointerException();

        internal static readonly Encoding DefaultEncoding = new UTF8Encoding(false);

        public static string valueOf(object o) => JavaText.str(o);
        public static string valueOf(bool b) => b ? "true" : "false";
        public static string valueOf(int i) => i.ToString(CultureInfo.InvariantCulture);
        public static string valueOf(long l) => l.ToString(CultureInfo.InvariantCulture);
        public static string valueOf(float f) => JavaText.flt(f);
        public static string valueOf(double d) => JavaText.dbl(d);

        public static string newhelper(string s) => nn(s);
        public static string newhelper(char[] value, int offset, int count)
        {
            if (offset < 0 || count < 0 || offset > value.Length - count) throw new StringIndexOutOfBoundsException("offset " + offset + ", count " + count + ", length " + value.Length);
            return new string(value, offset, count);
        }

        public static int instancehelper_length(string @this) => nn(@this).Length;

        public static char instancehelper_charAt(string @this, int index)
        {
            if ((uint)index >= (uint)nn(@this).Length) throw new StringIndexOutOfBoundsException("index " + index + ", length " + @this.Length);
            return @this[index];
        }

        public static bool instancehelper_equals(string @this, object obj) => nn(@this).Equals(obj as string, global::System.StringComparison.Ordinal);
        public static bool instancehelper_equalsIgnoreCase(string @this, string other)
            => other != null && nn(@this).Length == other.Length && instancehelper_compareToIgnoreCase(@this, other) == 0;

        public static int instancehelper_hashCode(string @this)
        {
            int h = 0;
            foreach (char c in nn(@this)) h = unchecked(31 * h + c);
            return h;
        }

        public static int instancehelper_compareTo(string @this, string other)
        {
            nn(@this); if (other == null) throw new NullPointerException();
            int n = global::System.Math.Min(@this.Length, other.Length);
            for (int i = 0; i < n; i++) if (@this[i] != other[i]) return @this[i] - other[i];
            return @this.Length - other.Length;
        }

        public static int instancehelper_compareToIgnoreCase(string @this, string other)
        {
            nn(@this); if (other == null) throw new NullPointerException();
            int n = global::System.Math.Min(@this.Length, other.Length);
            for (int i = 0; i < n; i++)
            {
                char a = @this[i], b = other[i];
                if (a == b) continue;
                a = char.ToUpperInvariant(a); b = char.ToUpperInvariant(b);
                if (a == b) continue;
                a = char.ToLowerInvariant(a); b = char.ToLowerInvariant(b);
                if (a != b) return a - b;
            }
            return @this.Length - other.Length;
        }

        public static bool instancehelper_startsWith(string @this, string prefix) => nn(@this).StartsWith(nn(prefix), global::System.StringComparison.Ordinal);
        public static bool instancehelper_endsWith(string @this, string suffix) => nn(@this).EndsWith(nn(suffix), global::System.StringComparison.Ordinal);

        public static int instancehelper_indexOf(string @this, int ch) => instancehelper_indexOf(@this, ch, 0);
        public static int instancehelper_indexOf(string @this, int ch, int fromIndex)
        {
            nn(@this);
            if (fromIndex < 0) fromIndex = 0;
            if (fromIndex >= @this.Length) return -1;
            // Negative ch is cast to a char here and can match U+FFFF or another char, and ch
            // above 0x10FFFF makes ConvertFromUtf32 throw ArgumentOutOfRangeException; Java's
            // indexOf returns -1 for any value that is not a valid code point.
            if (ch < 0x10000) return @this.IndexOf((char)ch, fromIndex);
            return @this.IndexOf(char.ConvertFromUtf32(ch), fromIndex, global::System.StringComparison.Ordinal);
        }
        public static int instancehelper_indexOf(string @this, string str) => instancehelper_indexOf(@this, str, 0);
        public static int instancehelper_indexOf(string @this, string str, int fromIndex)
        {
            nn(@this); nn(str);
            if (fromIndex < 0) fromIndex = 0;
            if (fromIndex > @this.Length) return str.Length == 0 ? @this.Length : -1;
            return @this.IndexOf(str, fromIndex, global::System.StringComparison.Ordinal);
        }

        public static int instancehelper_lastIndexOf(string @this, int ch) => instancehelper_lastIndexOf(@this, ch, nn(@this).Length - 1);
        public static int instancehelper_lastIndexOf(string @this, int ch, int fromIndex)
        {
            nn(@this);
            if (ch >= 0x10000) return instancehelper_lastIndexOf(@this, char.ConvertFromUtf32(ch), fromIndex);
            for (int i = global::System.Math.Min(fromIndex, @this.Length - 1); i >= 0; i--) if (@this[i] == ch) return i;
            return -1;
        }
        public static int instancehelper_lastIndexOf(string @this, string str) => instancehelper_lastIndexOf(@this, str, nn(@this).Length);
        public static int instancehelper_lastIndexOf(string @this, string str, int fromIndex)
        {
            nn(@this); nn(str);
            for (int i = global::System.Math.Min(fromIndex, @this.Length - str.Length); i >= 0; i--)
                if (string.CompareOrdinal(@this, i, str, 0, str.Length) == 0) return i;
            return -1;
        }

        public static string instancehelper_substring(string @this, int begin) => instancehelper_substring(@this, begin, nn(@this).Length);
        public static string instancehelper_substring(string @this, int begin, int end)
        {
            nn(@this);
            if (begin < 0 || end > @this.Length || begin > end) throw new StringIndexOutOfBoundsException("begin " + begin + ", end " + end + ", length " + @this.Length);
            return @this.Substring(begin, end - begin);
        }

        public static string instancehelper_trim(string @this)
        {
            nn(@this);
            int st = 0, len = @this.Length;
            while (st < len && @this[st] <= ' ') st++;
            while (st < len && @this[len - 1] <= ' ') len--;
            return st > 0 || len < @this.Length ? @this.Substring(st, len - st) : @this;
        }

        /// <summary>
        /// Both case methods use invariant-culture rules, where Java's no-argument toLowerCase and
        /// toUpperCase use the default locale; .NET also maps one char to one char, so toUpperCase
        /// leaves ß as it is, where Java gives SS.
        /// </summary>
        public static string instancehelper_toLowerCase(string @this) => nn(@this).ToLowerInvariant();
        public static string instancehelper_toUpperCase(string @this) => nn(@this).ToUpperInvariant();

        public static char[] instancehelper_toCharArray(string @this) => nn(@this).ToCharArray();

        /// <summary>
        /// Always UTF-8 without a byte order mark, where Java's no-argument getBytes uses the
        /// platform default charset.
        /// </summary>
        public static byte[] instancehelper_getBytes(string @this) => DefaultEncoding.GetBytes(nn(@this));

        public static string instancehelper_replace(string @this, object target, object replacement)
        {
            nn(@this);
            string t = JavaText.str(target ?? throw new NullPointerException()), r = JavaText.str(replacement ?? throw new NullPointerException());
            if (t.Length > 0) return @this.Replace(t, r);
            var sb = new global::System.Text.StringBuilder(r);
            foreach (char c in @this) sb.Append(c).Append(r);
            return sb.ToString();
        }

        public static bool instancehelper_matches(string @this, string regex) => JavaText.regex("\\A(?:" + regex + ")\\z").IsMatch(nn(@this));

        public static string instancehelper_replaceAll(string @this, string regex, string replacement)
        {
            var re = JavaText.regex(regex);
            return re.Replace(nn(@this), JavaText.replacement(replacement, re));
        }

        public static string[] instancehelper_split(string @this, string regex) => JavaText.split(nn(@this), regex, 0);
    }
}
