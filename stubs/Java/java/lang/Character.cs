// Stand-in for java.lang.Character (Java class library), written for 002's calls.
using System.Globalization;

namespace java.lang
{
    /// <summary>
    /// Answers Java's character-class questions from .NET Unicode categories, adding Java's own
    /// control-character ranges.
    /// </summary>
    [global::System.Serializable]
    public sealed class Character : Object, Comparable
    {
        readonly char value;

        public Character(char value) { this.value = value; }

        public static Character valueOf(char c) => new Character(c);

        static UnicodeCategory cat(int cp) => cp < 0x10000 ? char.GetUnicodeCategory((char)cp) : CharUnicodeInfo.GetUnicodeCategory(char.ConvertFromUtf32(cp), 0);

        public static bool isDigit(char c) => char.IsDigit(c);
        /// <summary>
        /// Tests only the LowercaseLetter category, while Java also counts Other_Lowercase
        /// characters such as U+00AA, which give false here.
        /// </summary>
        public static bool isLowerCase(char c) => char.IsLower(c);
        public static bool isWhitespace(char c) => isWhitespace((int)c);
        public static bool isWhitespace(int cp)
        {
            if (cp >= 0x1c && cp <= 0x1f || cp >= 9 && cp <= 0xd) return true;
            if (cp == 0xa0 || cp == 0x2007 || cp == 0x202f) return false;
            var c = cat(cp);
            return c == UnicodeCategory.SpaceSeparator || c == UnicodeCategory.LineSeparator || c == UnicodeCategory.ParagraphSeparator;
        }
        public static bool isJavaIdentifierStart(char c) => isJavaIdentifierStart((int)c);
        public static bool isJavaIdentifierStart(int cp)
        {
            var c = cat(cp);
            return c <= UnicodeCategory.OtherLetter || c == UnicodeCategory.LetterNumber || c == UnicodeCategory.CurrencySymbol || c == UnicodeCategory.ConnectorPunctuation;
        }
        public static bool isJavaIdentifierPart(char c) => isJavaIdentifierPart((int)c);
        public static bool isJavaIdentifierPart(int cp)
        {
            if (isJavaIdentifierStart(cp)) return true;
            var c = cat(cp);
            return c == UnicodeCategory.DecimalDigitNumber || c == UnicodeCategory.SpacingCombiningMark || c == UnicodeCategory.NonSpacingMark
                || (cp >= 0 && cp <= 8) || (cp >= 0xe && cp <= 0x1b) || (cp >= 0x7f && cp <= 0x9f) || c == UnicodeCategory.Format;
        }
        public static char toLowerCase(char c) => char.ToLowerInvariant(c);
        public static char toUpperCase(char c) => char.ToUpperInvariant(c);

        public static int digit(char c, int radix)
        {
            if (radix < 2 || radix > 36) return -1;
            int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10
                : char.IsDigit(c) ? (int)char.GetNumericValue(c) : -1;
            return d < radix ? d : -1;
        }

        public char charValue() => value;
        public override bool equals(object obj) => obj is Character o && o.value == value;
        public override int hashCode() => value;
        public override string toString() => value.ToString();
        public int compareTo(Character o) => value - o.value;
        public int compareTo(object o) => compareTo((Character)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
