// Stand-in for java.nio.Buffer/ByteBuffer (Java class library): heap buffers with Java position/limit semantics (big-endian), written for 002's calls.
namespace java.nio
{
    public abstract class Buffer : java.lang.Object
    {
        internal int pos, lim, cap;
        internal Buffer(int cap) { this.cap = lim = cap; }
        public Buffer clear() { pos = 0; lim = cap; return this; }
        public int remaining() => lim - pos;
        public bool hasRemaining() => pos < lim;
    }

    public abstract class ByteBuffer : Buffer
    {
        internal readonly byte[] hb; internal readonly int offset;
        internal ByteBuffer(byte[] hb, int offset, int cap) : base(cap) { this.hb = hb; this.offset = offset; }
        public static ByteBuffer allocate(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException(); return new Heap(new byte[capacity], 0, capacity); }
        public static ByteBuffer wrap(byte[] array) => new Heap(array, 0, array.Length);
        public byte[] array() => hb;
        public new ByteBuffer clear() { base.clear(); return this; }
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
}
