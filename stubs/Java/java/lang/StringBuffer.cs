// Stand-in for java.lang.StringBuffer (Java class library), written for 002's calls: StringBuilder with locking.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuffer : AbstractStringBuilder
    {
        public StringBuffer() : base(16) { }
        public StringBuffer(int capacity) : base(capacity < 0 ? throw new NegativeArraySizeException(capacity.ToString()) : capacity) { }
        public StringBuffer(string str) : base(str) { }
        public StringBuffer(object seq) : base(seq == null ? null : JavaText.str(seq)) { }

        public StringBuffer append(object o) { lock (sb) { sb.Append(JavaText.str(o)); } return this; }
        public StringBuffer append(string s) { lock (sb) { sb.Append(s ?? "null"); } return this; }
        public StringBuffer append(StringBuilder s) { lock (sb) { sb.Append(s == null ? "null" : s.toString()); } return this; }
        public StringBuffer append(bool b) { lock (sb) { sb.Append(b ? "true" : "false"); } return this; }
        public StringBuffer append(char c) { lock (sb) { sb.Append(c); } return this; }
        public StringBuffer append(int i) { lock (sb) { sb.Append(String.valueOf(i)); } return this; }
        public StringBuffer append(long l) { lock (sb) { sb.Append(String.valueOf(l)); } return this; }
        public StringBuffer append(float f) { lock (sb) { sb.Append(JavaText.flt(f)); } return this; }
        public StringBuffer append(double d) { lock (sb) { sb.Append(JavaText.dbl(d)); } return this; }
        public StringBuffer append(char[] str) { lock (sb) { sb.Append(str ?? throw new NullPointerException()); } return this; }
        public StringBuffer append(char[] str, int offset, int len) { lock (sb) { sb.Append(String.newhelper(str, offset, len)); } return this; }
        public StringBuffer append(object s, int start, int end) { lock (sb) { appendRange(s, start, end); } return this; }

        public StringBuffer insert(int offset, string s) { lock (sb) { insertAt(offset, s ?? "null"); } return this; }
        public StringBuffer insert(int offset, object o) { lock (sb) { insertAt(offset, JavaText.str(o)); } return this; }
        public StringBuffer insert(int offset, char c) { lock (sb) { insertAt(offset, c.ToString()); } return this; }
        public StringBuffer insert(int offset, int i) { lock (sb) { insertAt(offset, String.valueOf(i)); } return this; }
        public StringBuffer delete(int start, int end) { lock (sb) { deleteRange(start, end); } return this; }
        public StringBuffer deleteCharAt(int index) { lock (sb) { check(index, sb.Length); sb.Remove(index, 1); } return this; }
        public StringBuffer replace(int start, int end, string str) { lock (sb) { replaceRange(start, end, str); } return this; }
        public StringBuffer reverse() { lock (sb) { reverseText(); } return this; }
    }
}
