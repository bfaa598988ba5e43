// Stand-in for java.io.ObjectOutputStream/ObjectInputStream (Java class library): objects through .NET binary serialization, primitives big-endian; reads back what it wrote (no Java wire format), written for 002's calls.
using BF = System.Runtime.Serialization.Formatters.Binary.BinaryFormatter;

namespace java.io
{
    public class ObjectOutputStream : OutputStream
    {
        readonly OutputStream @out;
        /// <summary>
        /// No stream header is written here, unlike Java's constructor, which writes one at once,
        /// and the input stream below reads none either.
        /// </summary>
        public ObjectOutputStream(OutputStream @out) { this.@out = @out ?? throw new java.lang.NullPointerException(); }
        public virtual void writeObject(object obj)
        {
            // Each call serializes its object as a separate graph, so an object written twice
            // comes back as two separate copies, whereas Java keeps back-references across
            // writeObject calls on one stream.
            try { new BF().Serialize(IOUtil.toStream(@out), new BoxedRoot { v = obj }); }
            catch (System.Runtime.Serialization.SerializationException e) { throw new NotSerializableException(e.Message); }
        }
        public override void write(int b) => @out.write(b);
        public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
        public virtual void writeBoolean(bool v) => @out.write(v ? 1 : 0);
        public virtual void writeInt(int v) { @out.write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
        public virtual void writeFloat(float v) => writeInt(System.BitConverter.ToInt32(System.BitConverter.GetBytes(v), 0));
        public override void flush() => @out.flush();
        public override void close() { flush(); @out.close(); }
    }

    // Wrapper so that null and non-serializable roots report the same way.
    [System.Serializable] internal sealed class BoxedRoot { public object v; }

    public class ObjectInputStream : InputStream
    {
        readonly InputStream @in;
        public ObjectInputStream(InputStream @in) { this.@in = @in ?? throw new java.lang.NullPointerException(); }
        public virtual object readObject()
        {
            try { return ((BoxedRoot)new BF { Binder = new Resolver(this) }.Deserialize(IOUtil.toStream(@in))).v; }
            catch (System.Runtime.Serialization.SerializationException e) { throw new StreamCorruptedException(e.Message); }
            catch (System.InvalidCastException e) { throw new StreamCorruptedException(e.Message); }
        }
        // As in Java, every class in the stream passes through resolveClass before an object of it is built.
        protected virtual java.lang.Class resolveClass(ObjectStreamClass desc) => desc.forClass();
        sealed class Resolver : System.Runtime.Serialization.SerializationBinder
        {
            readonly ObjectInputStream s;
            internal Resolver(ObjectInputStream s) { this.s = s; }
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                var t = System.Reflection.Assembly.Load(assemblyName).GetType(typeName, true);
                return t == typeof(BoxedRoot) ? t : s.resolveClass(ObjectStreamClass.lookup(t)).type;
            }
        }
        public override int read() => @in.read();
        public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
        public override int available() => @in.available();
        int next() { int c = @in.read(); if (c < 0) throw new EOFException(); return c; }
        public virtual bool readBoolean() => next() != 0;
        public virtual int readInt() => (next() << 24) | (next() << 16) | (next() << 8) | next();
        public virtual float readFloat() => System.BitConverter.ToSingle(System.BitConverter.GetBytes(readInt()), 0);
        public override void close() => @in.close();
    }

    public class ObjectStreamClass : java.lang.Object
    {
        readonly java.lang.Class cl;
        ObjectStreamClass(java.lang.Class cl) { this.cl = cl; }
        /// <summary>
        /// A descriptor is returned for any class, whereas Java's lookup gives null for a class
        /// that is not serializable.
        /// </summary>
        public static ObjectStreamClass lookup(java.lang.Class cl) => new ObjectStreamClass(cl);
        public virtual string getName() => cl.getName();
        public virtual java.lang.Class forClass() => cl;
    }

    [System.Serializable]
    public class ObjectStreamException : IOException
    {
        protected ObjectStreamException(string message) : base(message) { }
    }
    [System.Serializable]
    public class NotSerializableException : ObjectStreamException
    {
        public NotSerializableException(string message) : base(message) { }
    }
    [System.Serializable]
    public class StreamCorruptedException : ObjectStreamException
    {
        public StreamCorruptedException(string message) : base(message) { }
    }
    [System.Serializable]
    public class InvalidClassException : ObjectStreamException
    {
        public InvalidClassException(string cname, string reason) : base(cname + "; " + reason) { }
    }
}
