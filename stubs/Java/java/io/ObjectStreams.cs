// Stand-in for java.io.ObjectOutputStream/ObjectInputStream (Java class library): objects through .NET binary serialization, primitives big-endian; reads back what it wrote (no Java wire format), written for 002's calls.
using BF = System.Runtime.Serialization.Formatters.Binary.BinaryFormatter;

namespace java.io
{
    public class ObjectOutputStream : OutputStream
    {
        readonly OutputStream @out;
        public ObjectOutputStream(OutputStream @out) { this.@out = @out ?? throw new java.lang.NullPointerException(); }
        protected ObjectOutputStream() { }
        public virtual void writeObject(object obj)
        {
            try { new BF().Serialize(IOUtil.toStream(@out), new BoxedRoot { v = obj }); }
            catch (System.Runtime.Serialization.SerializationException e) { throw new NotSerializableException(e.Message); }
        }
        public virtual void defaultWriteObject() { }
        public override void write(int b) => @out.write(b);
        public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
        public virtual void writeBoolean(bool v) => @out.write(v ? 1 : 0);
        public virtual void writeByte(int v) => @out.write(v);
        public virtual void writeInt(int v) { @out.write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
        public virtual void writeLong(long v) { writeInt((int)(v >> 32)); writeInt((int)v); }
        public virtual void writeFloat(float v) => writeInt(System.BitConverter.ToInt32(System.BitConverter.GetBytes(v), 0));
        public virtual void writeDouble(double v) => writeLong(System.BitConverter.DoubleToInt64Bits(v));
        public virtual void writeUTF(string s) { var b = IOUtil.DefaultEncoding.GetBytes(s); @out.write((b.Length >> 8) & 0xff); @out.write(b.Length & 0xff); @out.write(b, 0, b.Length); }
        public override void flush() => @out.flush();
        public override void close() { flush(); @out.close(); }
    }

    // Wrapper so that null and non-serializable roots report the same way.
    [System.Serializable] internal sealed class BoxedRoot { public object v; }

    public class ObjectInputStream : InputStream
    {
        readonly InputStream @in;
        public ObjectInputStream(InputStream @in) { this.@in = @in ?? throw new java.lang.NullPointerException(); }
        protected ObjectInputStream() { }
        public virtual object readObject()
        {
            try { return ((BoxedRoot)new BF().Deserialize(IOUtil.toStream(@in))).v; }
            catch (System.Runtime.Serialization.SerializationException e) { throw new StreamCorruptedException(e.Message); }
            catch (System.InvalidCastException e) { throw new StreamCorruptedException(e.Message); }
        }
        public virtual void defaultReadObject() { }
        public override int read() => @in.read();
        public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
        public override int available() => @in.available();
        int next() { int c = @in.read(); if (c < 0) throw new EOFException(); return c; }
        public virtual bool readBoolean() => next() != 0;
        public virtual byte readByte() => (byte)next();
        public virtual int readInt() => (next() << 24) | (next() << 16) | (next() << 8) | next();
        public virtual long readLong() => ((long)readInt() << 32) | (uint)readInt();
        public virtual float readFloat() => System.BitConverter.ToSingle(System.BitConverter.GetBytes(readInt()), 0);
        public virtual double readDouble() => System.BitConverter.Int64BitsToDouble(readLong());
        public virtual string readUTF()
        {
            int n = (next() << 8) | next(); var b = new byte[n];
            for (int i = 0; i < n; i++) b[i] = (byte)next();
            return IOUtil.DefaultEncoding.GetString(b);
        }
        public override void close() => @in.close();
    }

    [System.Serializable]
    public class ObjectStreamException : IOException
    {
        protected ObjectStreamException() { }
        protected ObjectStreamException(string message) : base(message) { }
        protected ObjectStreamException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class NotSerializableException : ObjectStreamException
    {
        public NotSerializableException() { }
        public NotSerializableException(string message) : base(message) { }
        protected NotSerializableException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
    [System.Serializable]
    public class StreamCorruptedException : ObjectStreamException
    {
        public StreamCorruptedException() { }
        public StreamCorruptedException(string message) : base(message) { }
        protected StreamCorruptedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
