// Stand-in for java.lang.StringBuilder (Java class library), written for 002's calls.
namespace java.lang
{
    [global::System.Serializable]
    public sealed class StringBuilder : AbstractStringBuilder
    {
        public StringBuilder() : base(16) { }
        public StringBuilder(int capacity) : base(capacity < 0 ? throw new NegativeArraySizeException(capacity.ToString()) : capacity) { }
        public StringBuilder(string str) : base(str) { }
        public StringBuilder(object seq) : base(seq == null ? null : JavaText.str(seq)) { }

        public StringBuilder append(object o) { sb.Append(JavaText.str(o)); return this; }
        public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuilder append(StringBuffer s) { sb.Append(s == null ? "null" : s.toString()); return this; }
        public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuilder append(char c) { sb.Append(c); return this; }
        public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
        public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
        public StringBuilder append(float f) { sb.Append(JavaText.flt(f)); return this; }
        public StringBuilder append(double d) { sb.Append(JavaText.dbl(d)); return this; }
        public StringBuilder append(char[] str) { sb.Append(str ?? throw new NullPointerException()); return this; }
        public StringBuilder append(char[] str, int offset, int len) { sb.Append(String.newhelper(str, offset, len)); return this; }
        public StringBuilder append(object s, int start, int end) { appendRange(s, start, end); return this; }

        public StringBuilder insert(int offset, string s) { insertAt(offset, s ?? "null"); return this; }
        public StringBuilder insert(int offset, object o) { insertAt(offset, JavaText.str(o)); return this; }
        public StringBuilder insert(int offset, char c) { insertAt(offset, c.ToString()); return this; }
        public StringBuilder insert(int offset, int i) { insertAt(offset, String.valueOf(i)); return this; }
        public StringBuilder delete(int start, int end) { deleteRange(start, end); return this; }
        public StringBuilder deleteCharAt(int index) { check(index, sb.Length); sb.Remove(index, 1); return this; }
        public StringBuilder replace(int start, int end, string str) { replaceRange(start, end, str); return this; }
        public StringBuilder reverse() { reverseText(); return this; }
    }
}
