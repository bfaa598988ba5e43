// Stand-in for java.lang.StringBuilder (Java class library), written for 002's calls.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuilder : AbstractStringBuilder
    {
        public StringBuilder() : base(16) { }
        public StringBuilder(string s) : base(s) { }

        public StringBuilder append(object o) { sb.Append(JavaText.str(o)); return this; }
        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuilder append(char c) { sb.Append(c); return this; }
        public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
        public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
        public StringBuilder append(double d) { sb.Append(JavaText.dbl(d)); return this; }
        public StringBuilder append(char[] str) { sb.Append(str ?? throw new NullPointerException()); return this; }
    }
}
