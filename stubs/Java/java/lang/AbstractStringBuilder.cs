// Stand-in for java.lang.AbstractStringBuilder (Java class library): the text buffer StringBuilder and StringBuffer
// share, with Java's bounds checks.
namespace java.lang
{
    /// <summary>
    /// Keeps the text in a .NET StringBuilder and runs Java's index and range checks before each
    /// indexed access, so a bad index raises StringIndexOutOfBoundsException rather than the .NET
    /// exception.
    /// </summary>
    [global::System.Serializable]
    public abstract class AbstractStringBuilder : Object
    {
        internal readonly global::System.Text.StringBuilder sb;

        internal AbstractStringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
        internal AbstractStringBuilder(string s) : this(16) { sb.Append(s ?? throw new NullPointerException()); }

        internal void check(int index, int limit)
        {
            if (index < 0 || index >= limit) throw new StringIndexOutOfBoundsException("index " + index + ",length " + sb.Length);
        }

        internal void range(int start, int end, int len)
        {
            if (start < 0 || start > end || end > len) throw new StringIndexOutOfBoundsException("start " + start + ", end " + end + ", length " + len);
        }

        internal void deleteRange(int start, int end)
        {
            if (end > sb.Length) end = sb.Length;
            range(start, end, sb.Length);
            sb.Remove(start, end - start);
        }

        public virtual int length() => sb.Length;
        public virtual char charAt(int index) { check(index, sb.Length); return sb[index]; }
        public virtual void setCharAt(int index, char ch) { check(index, sb.Length); sb[index] = ch; }

        public virtual void setLength(int newLength)
        {
            if (newLength < 0) throw new StringIndexOutOfBoundsException("String index out of range: " + newLength);
            if (newLength <= sb.Length) sb.Length = newLength; else sb.Append('\0', newLength - sb.Length);
        }

        public virtual int indexOf(string str) => String.instancehelper_indexOf(sb.ToString(), str);
        public virtual int indexOf(string str, int fromIndex) => String.instancehelper_indexOf(sb.ToString(), str, fromIndex);
        public virtual string substring(int start, int end) { range(start, end, sb.Length); return sb.ToString(start, end - start); }

        public override string toString() => sb.ToString();
    }
}
