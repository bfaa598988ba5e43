// Stand-in for java.lang.Boolean (Java class library), written for 002's calls.
namespace java.lang
{
    /// <summary>
    /// Holds one bool with Java's parsing, hashing and ordering, so only a case-insensitive "true"
    /// parses as true and true hashes to 1231.
    /// </summary>
    [global::System.Serializable]
    public sealed class Boolean : Object, Comparable
    {
        public static readonly Boolean TRUE = new Boolean(true);
        public static readonly Boolean FALSE = new Boolean(false);

        readonly bool value;

        public Boolean(bool value) { this.value = value; }
        public Boolean(string s) { value = parseBoolean(s); }

        public static bool parseBoolean(string s) => s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase);
        public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
        public static Boolean valueOf(string s) => parseBoolean(s) ? TRUE : FALSE;
        public static string toString(bool b) => b ? "true" : "false";
        public static int hashCode(bool b) => b ? 1231 : 1237;
        public static int compare(bool x, bool y) => x == y ? 0 : x ? 1 : -1;

        public bool booleanValue() => value;
        public override bool equals(object obj) => obj is Boolean o && o.value == value;
        public override int hashCode() => hashCode(value);
        public override string toString() => toString(value);
        public int compareTo(Boolean o) => compare(value, o.value);
        public int compareTo(object o) => compareTo((Boolean)o);
        int global::System.IComparable.CompareTo(object o) => compareTo(o);
    }
}
