// Stand-in for java.util.zip (ZipEntry, ZipFile, ZipOutputStream, DeflaterOutputStream, ZipException) of the Java class library, over System.IO.Compression.ZipArchive, written for 002's calls.
using C = System.IO.Compression;
using SRS = System.Runtime.Serialization;

namespace java.util.zip
{
    [System.Serializable]
    public class ZipException : java.io.IOException
    {
        public ZipException(string s) : base(s) { }
    }

    public class ZipEntry : java.lang.Object
    {
        internal string name; internal long time = -1;
        public ZipEntry(string name)
        {
            if (name == null) throw new java.lang.NullPointerException("name");
            if (name.Length > 0xFFFF) throw new java.lang.IllegalArgumentException("entry name too long");
            this.name = name;
        }
        public virtual string getName() => name;
        public virtual long getTime() => time;
        public override int hashCode() => java.lang.String.instancehelper_hashCode(name);
        public override string toString() => name;
    }

    public class ZipFile : java.lang.Object, java.io.Closeable
    {
        C.ZipArchive zip;
        public ZipFile(string name) : this(new java.io.File(name)) { }
        public ZipFile(java.io.File file)
        {
            try { zip = new C.ZipArchive(new System.IO.FileStream(file.getAbsolutePath(), System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read), C.ZipArchiveMode.Read); }
            catch (System.IO.InvalidDataException e) { throw new ZipException(e.Message); }
            catch (System.Exception e) { throw java.io.IOUtil.map(e); }
        }
        C.ZipArchive open() => zip ?? throw new java.lang.IllegalStateException("zip file closed");
        public virtual void close() { lock (this) { zip?.Dispose(); zip = null; } }
        internal virtual ZipEntry entryFor(C.ZipArchiveEntry e) => fill(new ZipEntry(e.FullName), e);
        internal static ZipEntry fill(ZipEntry z, C.ZipArchiveEntry e) { z.time = java.util.Date.fromDateTime(e.LastWriteTime.UtcDateTime); return z; }
        /// <summary>
        /// Only the exact name is looked up; Java's getEntry also finds a directory entry given
        /// without its trailing slash.
        /// </summary>
        public virtual ZipEntry getEntry(string name) { lock (this) { var e = open().GetEntry(name); return e == null ? null : entryFor(e); } }
        public virtual java.io.InputStream getInputStream(ZipEntry entry)
        {
            lock (this)
            {
                var e = open().GetEntry(entry.getName());
                if (e == null) return null;
                // Inflated into memory: the archive stream is shared, so entries are not read concurrently from it.
                var m = new System.IO.MemoryStream();
                using (var s = e.Open()) s.CopyTo(m);
                return new java.io.ByteArrayInputStream(m.ToArray());
            }
        }
    }

    public class DeflaterOutputStream : java.io.FilterOutputStream
    {
        public DeflaterOutputStream(java.io.OutputStream @out) : base(@out) { }
    }

    public class ZipOutputStream : DeflaterOutputStream
    {
        C.ZipArchive zip; System.IO.Stream cur; readonly System.Collections.Generic.HashSet<string> names = new System.Collections.Generic.HashSet<string>(); bool closed;
        public ZipOutputStream(java.io.OutputStream @out) : base(@out) { }
        void ensureOpen() { if (closed) throw new java.io.IOException("Stream closed"); }
        public virtual void putNextEntry(ZipEntry e)
        {
            ensureOpen(); closeEntry();
            if (!names.Add(e.getName())) throw new ZipException("duplicate entry: " + e.getName());
            zip = zip ?? new C.ZipArchive(java.io.IOUtil.toStream(@out), C.ZipArchiveMode.Create, true);
            var entry = zip.CreateEntry(e.getName());
            if (e.getTime() != -1) entry.LastWriteTime = new System.DateTimeOffset(java.util.Date.toDateTimeUtc(e.getTime()));
            cur = entry.Open();
        }
        public virtual void closeEntry() { ensureOpen(); cur?.Dispose(); cur = null; }
        public override void write(int b) => write(new[] { (byte)b }, 0, 1);
        public override void write(byte[] b, int off, int len)
        {
            ensureOpen();
            if (cur == null) throw new ZipException("no current ZIP entry");
            cur.Write(b, off, len);
        }
        public override void flush() { ensureOpen(); @out.flush(); }
        public virtual void finish()
        {
            ensureOpen();
            if (names.Count == 0) throw new ZipException("ZIP file must have at least one entry");
            closeEntry(); zip?.Dispose(); zip = null;
        }
        public override void close()
        {
            if (closed) return;
            try { if (names.Count > 0) finish(); } finally { closed = true; @out.close(); }
        }
    }
}
