// Stand-in for java.nio.Buffer/ByteBuffer/CharBuffer (Java class library): heap buffers with Java position/limit semantics (big-endian), written for 002's calls.
namespace java.nio
{
    public abstract class Buffer : java.lang.Object
    {
        internal int pos, lim, cap, mrk = -1;
        internal Buffer(int cap) { this.cap = lim = cap; }
        public int capacity() => cap;
        public int position() => pos;
        public Buffer position(int newPosition) { if (newPosition > lim || newPosition < 0) throw new java.lang.IllegalArgumentException(); pos = newPosition; if (mrk > pos) mrk = -1; return this; }
        public int limit() => lim;
        public Buffer limit(int newLimit) { if (newLimit > cap || newLimit < 0) throw new java.lang.IllegalArgumentException(); lim = newLimit; if (pos > lim) pos = lim; if (mrk > lim) mrk = -1; return this; }
        public Buffer mark() { mrk = pos; return this; }
        public Buffer reset() { if (mrk < 0) throw new InvalidMarkException(); pos = mrk; return this; }
        public Buffer clear() { pos = 0; lim = cap; mrk = -1; return this; }
        public Buffer flip() { lim = pos; pos = 0; mrk = -1; return this; }
        public Buffer rewind() { pos = 0; mrk = -1; return this; }
        public int remaining() => lim - pos;
        public bool hasRemaining() => pos < lim;
        internal int nextGet(int n) { if (lim - pos < n) throw new BufferUnderflowException(); int p = pos; pos += n; return p; }
        internal int nextPut(int n) { if (lim - pos < n) throw new BufferOverflowException(); int p = pos; pos += n; return p; }
    }

    public abstract class ByteBuffer : Buffer
    {
        internal readonly byte[] hb; internal readonly int offset;
        internal ByteBuffer(byte[] hb, int offset, int cap) : base(cap) { this.hb = hb; this.offset = offset; }
        public static ByteBuffer allocate(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException(); return new Heap(new byte[capacity], 0, capacity); }
        public static ByteBuffer allocateDirect(int capacity) => allocate(capacity);
        public static ByteBuffer wrap(byte[] array) => new Heap(array, 0, array.Length);
        public static ByteBuffer wrap(byte[] array, int offset, int length)
        {
            if (offset < 0 || length < 0 || offset + length > array.Length) throw new java.lang.IndexOutOfBoundsException();
            var b = new Heap(array, 0, array.Length); b.pos = offset; b.lim = offset + length; return b;
        }
        public bool hasArray() => true;
        public byte[] array() => hb;
        public int arrayOffset() => offset;
        public new ByteBuffer clear() { base.clear(); return this; }
        public new ByteBuffer flip() { base.flip(); return this; }
        public new ByteBuffer rewind() { base.rewind(); return this; }
        public new ByteBuffer position(int p) { base.position(p); return this; }
        public new ByteBuffer limit(int l) { base.limit(l); return this; }
        public byte get() => hb[offset + nextGet(1)];
        public byte get(int index) { checkIndex(index, 1); return hb[offset + index]; }
        public ByteBuffer get(byte[] dst) => get(dst, 0, dst.Length);
        public ByteBuffer get(byte[] dst, int off, int length) { System.Array.Copy(hb, offset + nextGet(length), dst, off, length); return this; }
        public ByteBuffer put(byte b) { hb[offset + nextPut(1)] = b; return this; }
        public ByteBuffer put(int index, byte b) { checkIndex(index, 1); hb[offset + index] = b; return this; }
        public ByteBuffer put(byte[] src) => put(src, 0, src.Length);
        public ByteBuffer put(byte[] src, int off, int length) { System.Array.Copy(src, off, hb, offset + nextPut(length), length); return this; }
        public ByteBuffer put(ByteBuffer src) { int n = src.remaining(); put(src.hb, src.offset + src.nextGet(n), n); return this; }
        public int getInt() { int p = offset + nextGet(4); return (hb[p] << 24) | (hb[p + 1] << 16) | (hb[p + 2] << 8) | hb[p + 3]; }
        public ByteBuffer putInt(int v) { int p = offset + nextPut(4); hb[p] = (byte)(v >> 24); hb[p + 1] = (byte)(v >> 16); hb[p + 2] = (byte)(v >> 8); hb[p + 3] = (byte)v; return this; }
        public long getLong() => ((long)getInt() << 32) | (uint)getInt();
        public ByteBuffer putLong(long v) { putInt((int)(v >> 32)); return putInt((int)v); }
        public ByteBuffer compact() { System.Array.Copy(hb, offset + pos, hb, offset, lim - pos); pos = lim - pos; lim = cap; mrk = -1; return this; }
        public ByteBuffer slice() => new Heap(hb, offset + pos, lim - pos);
        public ByteBuffer duplicate() { var b = new Heap(hb, offset, cap); b.pos = pos; b.lim = lim; b.mrk = mrk; return b; }
        void checkIndex(int i, int n) { if (i < 0 || n > lim - i) throw new java.lang.IndexOutOfBoundsException(); }
        public override string toString() => getClass().getName() + "[pos=" + pos + " lim=" + lim + " cap=" + cap + "]";
        public override bool equals(object o)
        {
            if (!(o is ByteBuffer b) || b.remaining() != remaining()) return false;
            for (int i = 0; i < remaining(); i++) if (hb[offset + pos + i] != b.hb[b.offset + b.pos + i]) return false;
            return true;
        }
        public override int hashCode() { int h = 1; for (int i = lim - 1; i >= pos; i--) h = unchecked(31 * h + (sbyte)hb[offset + i]); return h; }
        sealed class Heap : ByteBuffer { internal Heap(byte[] hb, int offset, int cap) : base(hb, offset, cap) { } }
    }

    public abstract class CharBuffer : Buffer
    {
        internal readonly char[] hb;
        internal CharBuffer(char[] hb) : base(hb.Length) { this.hb = hb; }
        public static CharBuffer allocate(int capacity) => new Heap(new char[capacity]);
        public static CharBuffer wrap(char[] array) => new Heap(array);
        public static CharBuffer wrap(string s) { var b = new Heap(s.ToCharArray()); return b; }
        public char[] array() => hb;
        public char get() => hb[nextGet(1)];
        public CharBuffer put(char c) { hb[nextPut(1)] = c; return this; }
        public override string toString() => new string(hb, pos, lim - pos);
        sealed class Heap : CharBuffer { internal Heap(char[] hb) : base(hb) { } }
    }

    [System.Serializable] public class BufferOverflowException : java.lang.RuntimeException
    {
        public BufferOverflowException() { }
        protected BufferOverflowException(System.Runtime.Serialization.SerializationInfo i, System.Runtime.Serialization.StreamingContext c) : base(i, c) { }
    }
    [System.Serializable] public class BufferUnderflowException : java.lang.RuntimeException
    {
        public BufferUnderflowException() { }
        protected BufferUnderflowException(System.Runtime.Serialization.SerializationInfo i, System.Runtime.Serialization.StreamingContext c) : base(i, c) { }
    }
    [System.Serializable] public class InvalidMarkException : java.lang.IllegalStateException
    {
        public InvalidMarkException() { }
        protected InvalidMarkException(System.Runtime.Serialization.SerializationInfo i, System.Runtime.Serialization.StreamingContext c) : base(i, c) { }
    }
}
