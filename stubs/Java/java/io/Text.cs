// Stand-in for java.io readers and writers (InputStreamReader, FileReader, BufferedReader, StringReader, OutputStreamWriter, FileWriter, BufferedWriter, StringWriter, PrintWriter, PrintStream) of the Java class library, written for 002's calls.
using Enc = System.Text.Encoding;

namespace java.io
{
    public class InputStreamReader : Reader
    {
        readonly InputStream @in; readonly System.Text.Decoder dec;
        readonly byte[] bb = new byte[8192]; readonly char[] cb; int cpos, clen; bool eof;
        public InputStreamReader(InputStream @in) : this(@in, IOUtil.DefaultEncoding) { }
        public InputStreamReader(InputStream @in, string charsetName) : this(@in, encodingFor(charsetName)) { }
        InputStreamReader(InputStream @in, Enc enc) : base(@in) { this.@in = @in ?? throw new java.lang.NullPointerException(); dec = enc.GetDecoder(); cb = new char[enc.GetMaxCharCount(bb.Length) + 4]; }
        internal static Enc encodingFor(string name)
        {
            try { return java.nio.charset.Charset.forName(name).toEncoding(); }
            catch (System.Exception) { throw new UnsupportedEncodingException(name); }
        }
        public override int read(char[] c, int off, int len)
        {
            lock (@lock)
            {
                if (len == 0) return 0;
                while (cpos >= clen)
                {
                    if (eof) return -1;
                    int n = @in.read(bb, 0, bb.Length);
                    if (n <= 0) { eof = true; clen = dec.GetChars(bb, 0, 0, cb, 0, true); }
                    else clen = dec.GetChars(bb, 0, n, cb, 0, false);
                    cpos = 0;
                }
                int k = System.Math.Min(len, clen - cpos); System.Array.Copy(cb, cpos, c, off, k); cpos += k; return k;
            }
        }
        public override bool ready() { lock (@lock) return cpos < clen || @in.available() > 0; }
        public override void close() => @in.close();
    }
    public class FileReader : InputStreamReader
    {
        public FileReader(string fileName) : base(new FileInputStream(fileName)) { }
        public FileReader(File file) : base(new FileInputStream(file)) { }
    }

    public class StringReader : Reader
    {
        string s; int pos;
        /// <summary>
        /// A null string here leaves the reader looking closed, so later calls throw IOException
        /// "Stream closed"; Java's StringReader constructor throws NullPointerException at once
        /// instead.
        /// </summary>
        public StringReader(string s) { this.s = s; }
        void check() { if (s == null) throw new IOException("Stream closed"); }
        public override int read() { lock (@lock) { check(); return pos < s.Length ? s[pos++] : -1; } }
        public override int read(char[] c, int off, int len)
        {
            lock (@lock)
            {
                check(); if (len == 0) return 0; if (pos >= s.Length) return -1;
                int n = System.Math.Min(len, s.Length - pos); s.CopyTo(pos, c, off, n); pos += n; return n;
            }
        }
        public override bool ready() { check(); return true; }
        public override void close() { s = null; }
    }

    public class BufferedReader : Reader
    {
        Reader @in; readonly char[] buf; int pos, lim; bool skipLF;
        public BufferedReader(Reader @in) : this(@in, 8192) { }
        public BufferedReader(Reader @in, int sz) : base(@in) { if (sz <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0"); this.@in = @in; buf = new char[sz]; }
        bool fill() { if (@in == null) throw new IOException("Stream closed"); int n = @in.read(buf, 0, buf.Length); if (n <= 0) return false; pos = 0; lim = n; return true; }
        public override int read()
        {
            lock (@lock)
            {
                while (true)
                {
                    if (pos >= lim && !fill()) return -1;
                    char c = buf[pos++];
                    if (skipLF) { skipLF = false; if (c == '\n') continue; }
                    return c;
                }
            }
        }
        public override int read(char[] c, int off, int len)
        {
            lock (@lock)
            {
                if (len == 0) return 0;
                if (skipLF) { int f = read(); if (f < 0) return -1; c[off] = (char)f; return 1; }
                if (pos >= lim && !fill()) return -1;
                int n = System.Math.Min(len, lim - pos); System.Array.Copy(buf, pos, c, off, n); pos += n; return n;
            }
        }
        public virtual string readLine()
        {
            lock (@lock)
            {
                System.Text.StringBuilder sb = null;
                while (true)
                {
                    if (pos >= lim && !fill()) return sb?.ToString();
                    if (skipLF) { skipLF = false; if (buf[pos] == '\n') { pos++; continue; } }
                    int start = pos;
                    while (pos < lim && buf[pos] != '\n' && buf[pos] != '\r') pos++;
                    if (sb == null) sb = new System.Text.StringBuilder();
                    sb.Append(buf, start, pos - start);
                    if (pos < lim) { if (buf[pos] == '\r') skipLF = true; pos++; return sb.ToString(); }
                }
            }
        }
        public override bool ready()
        {
            lock (@lock)
            {
                // as Java's: a '\n' left after a '\r' belongs to the line already read
                if (skipLF)
                {
                    if (pos >= lim && @in.ready()) fill();
                    if (pos < lim) { if (buf[pos] == '\n') pos++; skipLF = false; }
                }
                return pos < lim || @in.ready();
            }
        }
        public override void close() { lock (@lock) { if (@in == null) return; @in.close(); @in = null; } }
    }

    public class OutputStreamWriter : Writer
    {
        readonly OutputStream @out; readonly System.Text.Encoder en;
        public OutputStreamWriter(OutputStream @out) : this(@out, IOUtil.DefaultEncoding) { }
        public OutputStreamWriter(OutputStream @out, string charsetName) : this(@out, InputStreamReader.encodingFor(charsetName)) { }
        OutputStreamWriter(OutputStream @out, Enc enc) : base(@out) { this.@out = @out ?? throw new java.lang.NullPointerException(); en = enc.GetEncoder(); }
        /// <summary>
        /// Each write here encodes its characters and passes the bytes straight to the stream,
        /// while Java's OutputStreamWriter keeps encoded bytes in its own buffer until that buffer
        /// fills or is flushed.
        /// </summary>
        public override void write(char[] c, int off, int len)
        {
            lock (@lock)
            {
                var b = new byte[en.GetByteCount(c, off, len, false)];
                int n = en.GetBytes(c, off, len, b, 0, false);
                if (n > 0) @out.write(b, 0, n);
            }
        }
        public override void flush() { lock (@lock) @out.flush(); }
        public override void close() { lock (@lock) { var b = new byte[16]; int n = en.GetBytes(new char[0], 0, 0, b, 0, true); if (n > 0) @out.write(b, 0, n); @out.close(); } }
    }
    public class FileWriter : OutputStreamWriter
    {
        public FileWriter(string fileName) : base(new FileOutputStream(fileName)) { }
        public FileWriter(string fileName, bool append) : base(new FileOutputStream(fileName, append)) { }
        public FileWriter(File file) : base(new FileOutputStream(file)) { }
    }

    public class BufferedWriter : Writer
    {
        Writer @out; readonly System.Text.StringBuilder sb = new System.Text.StringBuilder(); readonly int size;
        public BufferedWriter(Writer @out) : this(@out, 8192) { }
        public BufferedWriter(Writer @out, int sz) : base(@out) { if (sz <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0"); this.@out = @out; size = sz; }
        void check() { if (@out == null) throw new IOException("Stream closed"); }
        void drain() { if (sb.Length > 0) { @out.write(sb.ToString()); sb.Clear(); } }
        public override void write(char[] c, int off, int len) { lock (@lock) { check(); sb.Append(c, off, len); if (sb.Length >= size) drain(); } }
        public override void write(string s, int off, int len) { lock (@lock) { check(); sb.Append(s, off, len); if (sb.Length >= size) drain(); } }
        public virtual void newLine() => write(PrintText.NL);
        public override void flush() { lock (@lock) { check(); drain(); @out.flush(); } }
        public override void close() { lock (@lock) { if (@out == null) return; try { drain(); @out.close(); } finally { @out = null; } } }
    }

    public class StringWriter : Writer
    {
        readonly java.lang.StringBuffer buf;
        public StringWriter() { buf = new java.lang.StringBuffer(); @lock = buf; }
        public override void write(char[] c, int off, int len) => buf.append(c, off, len);
        public override void write(string s) => buf.append(s);
        public override void write(string s, int off, int len) => buf.append(s.Substring(off, len));
        public virtual java.lang.StringBuffer getBuffer() => buf;
        public override string toString() => buf.toString();
        public override void flush() { }
        public override void close() { }
    }

    // Text printing shared by PrintWriter and PrintStream (Java's String.valueOf forms).
    internal static class PrintText
    {
        internal static string of(object o) => java.lang.String.valueOf(o);
        internal static readonly string NL = System.Environment.NewLine;
    }

    public class PrintWriter : Writer
    {
        protected Writer @out; readonly bool autoFlush;
        public PrintWriter(Writer @out) : this(@out, false) { }
        public PrintWriter(Writer @out, bool autoFlush) : base(@out) { this.@out = @out; this.autoFlush = autoFlush; }
        public PrintWriter(OutputStream @out) : this(@out, false) { }
        public PrintWriter(OutputStream @out, bool autoFlush) : this(new BufferedWriter(new OutputStreamWriter(@out)), autoFlush) { }
        public PrintWriter(string fileName) : this(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(fileName))), false) { }
        /// <summary>
        /// An IOException is dropped here without trace, and a write after close returns quietly;
        /// Java's PrintWriter records both as an error that checkError later reports.
        /// </summary>
        public override void write(char[] c, int off, int len) { try { lock (@lock) { if (@out == null) return; @out.write(c, off, len); } } catch (IOException) { } }
        public override void write(string s, int off, int len) { try { lock (@lock) { if (@out == null) return; @out.write(s, off, len); } } catch (IOException) { } }
        public override void write(string s) => write(s, 0, s.Length);
        public override void flush() { try { lock (@lock) @out?.flush(); } catch (IOException) { } }
        public override void close() { try { lock (@lock) { @out?.close(); @out = null; } } catch (IOException) { } }
        public virtual void print(string s) => write(s ?? "null");
        public virtual void print(object o) => write(PrintText.of(o));
        public virtual void println() { lock (@lock) { write(PrintText.NL); if (autoFlush) flush(); } }
        public virtual void println(string x) { lock (@lock) { print(x); println(); } }
        public virtual void println(object x) { var s = PrintText.of(x); lock (@lock) { print(s); println(); } }
    }

    public class PrintStream : FilterOutputStream
    {
        readonly bool autoFlush; readonly Enc enc; bool closed;
        public PrintStream(OutputStream @out) : this(@out, false) { }
        public PrintStream(OutputStream @out, bool autoFlush) : this(@out, autoFlush, IOUtil.DefaultEncoding) { }
        PrintStream(OutputStream @out, bool autoFlush, Enc enc) : base(@out ?? throw new java.lang.NullPointerException("Null output stream")) { this.autoFlush = autoFlush; this.enc = enc; }
        /// <summary>
        /// As in PrintWriter, IOExceptions are swallowed here with no error flag set, and writes
        /// after close still go to the stream; Java's PrintStream records such failures for
        /// checkError.
        /// </summary>
        public override void write(int b) { try { lock (this) { @out.write(b); if (b == '\n' && autoFlush) @out.flush(); } } catch (IOException) { } }
        public override void write(byte[] b, int off, int len) { try { lock (this) { @out.write(b, off, len); if (autoFlush) @out.flush(); } } catch (IOException) { } }
        public override void flush() { try { lock (this) @out.flush(); } catch (IOException) { } }
        public override void close() { try { lock (this) { if (closed) return; closed = true; @out.close(); } } catch (IOException) { } }
        void text(string s, bool nl)
        {
            if (nl) s += PrintText.NL;
            var b = enc.GetBytes(s);
            try { lock (this) { @out.write(b, 0, b.Length); if (autoFlush && (nl || s.IndexOf('\n') >= 0)) @out.flush(); } } catch (IOException) { }
        }
        public virtual void print(string s) => text(s ?? "null", false);
        public virtual void println(string x) => text(x ?? "null", true);
        public virtual void println(object x) => text(PrintText.of(x), true);
        public virtual PrintStream printf(string format, params object[] args) => this.format(format, args);
        public virtual PrintStream format(string format, params object[] args) { text(java.lang.JavaFormat.format(format, args), false); return this; }
    }
}
