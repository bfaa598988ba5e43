// Stand-in for java.nio.charset.Charset (Java class library) over System.Text.Encoding, written for 002's calls.
namespace java.nio.charset
{
    public abstract class Charset : java.lang.Object, java.lang.Comparable
    {
        readonly string canonical; readonly System.Text.Encoding enc;
        Charset(string canonicalName, System.Text.Encoding enc) { canonical = canonicalName; this.enc = enc; }
        static System.Text.Encoding lookup(string name)
        {
            switch (name.ToUpperInvariant().Replace("_", "-"))
            {
                case "UTF-8": case "UTF8": return new System.Text.UTF8Encoding(false);
                case "ISO-8859-1": case "ISO8859-1": case "LATIN1": return System.Text.Encoding.GetEncoding(28591);
                case "US-ASCII": case "ASCII": return System.Text.Encoding.ASCII;
                case "UTF-16BE": return new System.Text.UnicodeEncoding(true, false);
                case "UTF-16LE": return new System.Text.UnicodeEncoding(false, false);
                case "UTF-16": return new System.Text.UnicodeEncoding(true, true);
                default: return System.Text.Encoding.GetEncoding(name);
            }
        }
        public static Charset forName(string charsetName)
        {
            if (charsetName == null) throw new java.lang.IllegalArgumentException("Null charset name");
            // Any name the switch doesn't cover goes to .NET's GetEncoding, and every name it
            // refuses, malformed or not, gives UnsupportedCharsetException, while Java gives
            // IllegalCharsetNameException for a syntactically illegal name.
            try { var e = lookup(charsetName); return new Impl(canonicalOf(charsetName, e), e); }
            catch (System.ArgumentException) { throw new UnsupportedCharsetException(charsetName); }
        }
        static string canonicalOf(string name, System.Text.Encoding e)
        {
            switch (e.CodePage) { case 65001: return "UTF-8"; case 28591: return "ISO-8859-1"; case 20127: return "US-ASCII"; case 1201: return name.ToUpperInvariant() == "UTF-16" ? "UTF-16" : "UTF-16BE"; case 1200: return "UTF-16LE"; default: return e.WebName; }
        }
        /// <summary>The .NET encoding doing this charset's work (used by the other stand-ins).</summary>
        public System.Text.Encoding toEncoding() => enc;
        public int compareTo(object o) => string.Compare(canonical, ((Charset)o).canonical, System.StringComparison.OrdinalIgnoreCase);
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is Charset c && c.canonical == canonical;
        public override int hashCode() => java.lang.String.instancehelper_hashCode(canonical);
        public override string toString() => canonical;
        sealed class Impl : Charset { internal Impl(string n, System.Text.Encoding e) : base(n, e) { } }
    }

    [System.Serializable]
    public class UnsupportedCharsetException : java.lang.IllegalArgumentException
    {
        public UnsupportedCharsetException(string charsetName) : base(charsetName) { }
    }
}
