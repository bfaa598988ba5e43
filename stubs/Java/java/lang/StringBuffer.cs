// Stand-in for java.lang.StringBuffer (Java class library), written for 002's calls: StringBuilder with locking.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuffer : AbstractStringBuilder
    {
        public StringBuffer() : base(16) { }
        public StringBuffer(string str) : base(str) { }

        /// <summary>
        /// Locks the inner builder, not this object as Java's synchronized methods do.
        /// </summary>
        public StringBuffer append(object o) { lock (sb) { sb.Append(JavaText.str(o)); } return this; }
        public StringBuffer append(string s) { lock (sb) { sb.Append(s ?? "null"); } return this; }
        public StringBuffer append(bool b) { lock (sb) { sb.Append(b ? "true" : "false"); } return this; }
        public StringBuffer append(char c) { lock (sb) { sb.Append(c); } return this; }
        public StringBuffer append(int i) { lock (sb) { sb.Append(String.valueOf(i)); } return this; }
        public StringBuffer append(long l) { lock (sb) { sb.Append(String.valueOf(l)); } return this; }
        public StringBuffer append(char[] str, int offset, int len) { lock (sb) { sb.Append(String.newhelper(str, offset, len)); } return this; }

        public StringBuffer delete(int start, int end) { lock (sb) { deleteRange(start, end); } return this; }
    }
}
