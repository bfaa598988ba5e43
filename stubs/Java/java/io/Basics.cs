// Stand-in for java.io base types (Serializable, Closeable, filters, IOException family, InputStream/OutputStream/Reader/Writer) of the Java class library, written for 002's calls.
using SRS = System.Runtime.Serialization;

namespace java.io
{
    public struct Serializable { public interface __Interface { } }
    public interface Closeable { }
    public interface Flushable { }
    public interface FilenameFilter { bool accept(File dir, string name); }

    [System.Serializable]
    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        public IOException(string message, System.Exception cause) : base(message, cause) { }
    }
    [System.Serializable]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
    [System.Serializable]
    public class EOFException : IOException
    {
        public EOFException() { }
    }
    [System.Serializable]
    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException(string message) : base(message) { }
    }

    public abstract class InputStream : java.lang.Object, Closeable
    {
        protected InputStream() { }
        public abstract int read();
        public virtual int read(byte[] b) => read(b, 0, b.Length);
        /// <summary>
        /// An exception from a later read() propagates and the bytes already stored are lost to the
        /// caller, whereas Java's InputStream catches an IOException after the first byte and
        /// returns the count read so far.
        /// </summary>
        public virtual int read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            int c = read(); if (c < 0) return -1;
            b[off] = (byte)c; int i = 1;
            for (; i < len; i++) { c = read(); if (c < 0) break; b[off + i] = (byte)c; }
            return i;
        }
        public virtual int available() => 0;
        public virtual void close() { }
    }

    public abstract class OutputStream : java.lang.Object, Closeable, Flushable
    {
        protected OutputStream() { }
        public abstract void write(int b);
        public virtual void write(byte[] b, int off, int len) { for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
    }

    public class FilterInputStream : InputStream
    {
        protected volatile InputStream @in;
        protected FilterInputStream(InputStream @in) { this.@in = @in; }
        public override int read() => @in.read();
        public override int read(byte[] b, int off, int len) => @in.read(b, off, len);
        public override int available() => @in.available();
        public override void close() => @in.close();
    }
    public class BufferedInputStream : FilterInputStream
    {
        /// <summary>
        /// No buffer is kept: every read goes straight to the wrapped stream, and the mark and
        /// reset support of Java's BufferedInputStream is absent.
        /// </summary>
        public BufferedInputStream(InputStream @in) : base(@in) { }
    }

    public class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;
        public FilterOutputStream(OutputStream @out) { this.@out = @out; }
        public override void write(int b) => @out.write(b);
        /// <summary>
        /// The whole range is handed to the wrapped stream at once; Java's FilterOutputStream
        /// writes it byte by byte through write(int), so a subclass that overrides only write(int)
        /// sees every byte there but not here.
        /// </summary>
        public override void write(byte[] b, int off, int len) => @out.write(b, off, len);
        public override void flush() => @out.flush();
        public override void close() { try { flush(); } finally { @out.close(); } }
    }

    public class ByteArrayInputStream : InputStream
    {
        protected byte[] buf; protected int pos, count;
        public ByteArrayInputStream(byte[] buf) : this(buf, 0, buf.Length) { }
        public ByteArrayInputStream(byte[] buf, int offset, int length) { this.buf = buf; pos = offset; count = System.Math.Min(offset + length, buf.Length); }
        public override int read() { lock (this) return pos < count ? buf[pos++] : -1; }
        public override int read(byte[] b, int off, int len)
        {
            lock (this)
            {
                if (pos >= count) return len == 0 ? 0 : -1;
                int n = System.Math.Min(len, count - pos); System.Array.Copy(buf, pos, b, off, n); pos += n; return n;
            }
        }
        public override int available() { lock (this) return count - pos; }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        readonly System.IO.MemoryStream m;
        public ByteArrayOutputStream() : this(32) { }
        public ByteArrayOutputStream(int size) { if (size < 0) throw new java.lang.IllegalArgumentException("Negative initial size: " + size); m = new System.IO.MemoryStream(size); }
        public override void write(int b) { lock (this) m.WriteByte((byte)b); }
        public override void write(byte[] b, int off, int len) { lock (this) m.Write(b, off, len); }
        public virtual byte[] toByteArray() { lock (this) return m.ToArray(); }
        public virtual int size() { lock (this) return (int)m.Length; }
        public virtual void reset() { lock (this) m.SetLength(0); }
        /// <summary>
        /// Bytes are always decoded as UTF-8, whereas Java's ByteArrayOutputStream.toString uses
        /// the platform default charset, which need not be UTF-8.
        /// </summary>
        public override string toString() => IOUtil.DefaultEncoding.GetString(toByteArray());
    }

    public abstract class Reader : java.lang.Object, Closeable
    {
        protected object @lock;
        protected Reader() { @lock = this; }
        protected Reader(object @lock) { this.@lock = @lock; }
        public virtual int read() { var c = new char[1]; return read(c, 0, 1) == -1 ? -1 : c[0]; }
        public abstract int read(char[] cbuf, int off, int len);
        public virtual bool ready() => false;
        public abstract void close();
    }

    public abstract class Writer : java.lang.Object, Closeable, Flushable
    {
        protected object @lock;
        protected Writer() { @lock = this; }
        protected Writer(object @lock) { this.@lock = @lock; }
        public abstract void write(char[] cbuf, int off, int len);
        public virtual void write(string str) => write(str, 0, str.Length);
        public virtual void write(string str, int off, int len) => write(str.ToCharArray(off, len), 0, len);
        public abstract void flush();
        public abstract void close();
    }

    // Bridges between Java streams and .NET streams/encodings for this library (and the other stand-ins).
    public static class IOUtil
    {
        public static readonly System.Text.Encoding DefaultEncoding = new System.Text.UTF8Encoding(false);
        public static System.IO.Stream toStream(InputStream @in) => new JavaInStream(@in);
        public static System.IO.Stream toStream(OutputStream @out) => new JavaOutStream(@out);
        public static InputStream fromStream(System.IO.Stream s) => new NetInputStream(s);
        public static OutputStream fromStream(System.IO.Stream s, bool flushEach = false) => new NetOutputStream(s, flushEach);
        public static byte[] readAll(InputStream @in)
        {
            var m = new System.IO.MemoryStream(); var b = new byte[8192]; int n;
            while ((n = @in.read(b, 0, b.Length)) > 0) m.Write(b, 0, n);
            return m.ToArray();
        }
        public static string readAll(Reader r)
        {
            var sb = new System.Text.StringBuilder(); var b = new char[8192]; int n;
            while ((n = r.read(b, 0, b.Length)) > 0) sb.Append(b, 0, n);
            return sb.ToString();
        }
        // Surfaces .NET I/O failures as their Java counterparts.
        public static System.Exception map(System.Exception e)
        {
            if (e is java.lang.Throwable) return e;
            if (e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException || e is System.UnauthorizedAccessException) return new FileNotFoundException(e.Message);
            if (e is System.IO.IOException || e is System.ObjectDisposedException || e is System.Net.Sockets.SocketException) return new IOException(e.Message, e);
            return e;
        }
    }

    internal sealed class NetInputStream : InputStream
    {
        readonly System.IO.Stream s;
        internal NetInputStream(System.IO.Stream s) { this.s = s; }
        public override int read() { try { return s.ReadByte(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override int read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            try { int n = s.Read(b, off, len); return n == 0 ? -1 : n; } catch (System.Exception e) { throw IOUtil.map(e); }
        }
        public override int available() { try { return s.CanSeek ? (int)System.Math.Max(0, s.Length - s.Position) : (s is System.Net.Sockets.NetworkStream ns && ns.DataAvailable ? 1 : 0); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void close() => s.Dispose();
    }
    internal sealed class NetOutputStream : OutputStream
    {
        readonly System.IO.Stream s; readonly bool flushEach;
        internal NetOutputStream(System.IO.Stream s, bool flushEach) { this.s = s; this.flushEach = flushEach; }
        public override void write(int b) { try { s.WriteByte((byte)b); if (flushEach) s.Flush(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void write(byte[] b, int off, int len) { try { s.Write(b, off, len); if (flushEach) s.Flush(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void flush() { try { s.Flush(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void close() => s.Dispose();
    }
    internal sealed class JavaInStream : System.IO.Stream
    {
        readonly InputStream i; internal JavaInStream(InputStream i) { this.i = i; }
        public override int Read(byte[] buffer, int offset, int count) { int n = i.read(buffer, offset, count); return n < 0 ? 0 : n; }
        public override int ReadByte() => i.read();
        public override bool CanRead => true; public override bool CanSeek => false; public override bool CanWrite => false;
        public override long Length => throw new System.NotSupportedException();
        public override long Position { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, System.IO.SeekOrigin origin) => throw new System.NotSupportedException();
        public override void SetLength(long value) => throw new System.NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
    }
    internal sealed class JavaOutStream : System.IO.Stream
    {
        readonly OutputStream o; internal JavaOutStream(OutputStream o) { this.o = o; }
        public override void Write(byte[] buffer, int offset, int count) => o.write(buffer, offset, count);
        public override void WriteByte(byte value) => o.write(value);
        public override void Flush() => o.flush();
        public override bool CanRead => false; public override bool CanSeek => false; public override bool CanWrite => true;
        public override long Length => throw new System.NotSupportedException();
        public override long Position { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new System.NotSupportedException();
        public override long Seek(long offset, System.IO.SeekOrigin origin) => throw new System.NotSupportedException();
        public override void SetLength(long value) => throw new System.NotSupportedException();
    }
}
