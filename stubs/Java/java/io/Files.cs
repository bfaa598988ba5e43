// Stand-in for java.io.File/FileInputStream/FileOutputStream (Java class library) over System.IO, written for 002's calls.
using IO = System.IO;
using SRS = System.Runtime.Serialization;

namespace java.io
{
    [System.Serializable]
    public class File : java.lang.Object, java.lang.Comparable, Serializable.__Interface
    {
        public static readonly char separatorChar = IO.Path.DirectorySeparatorChar;
        public static readonly string separator = separatorChar.ToString();
        private readonly string path;

        public File(string pathname) { path = normalize(pathname ?? throw new java.lang.NullPointerException()); }
        public File(string parent, string child)
        {
            if (child == null) throw new java.lang.NullPointerException();
            path = parent == null ? normalize(child) : parent.Length == 0 ? normalize(separator + child) : normalize(parent + separator + child);
        }
        public File(File parent, string child) : this(parent?.path, child) { }
        public File(java.net.URI uri)
        {
            if (!"file".Equals(uri.getScheme(), System.StringComparison.OrdinalIgnoreCase) || uri.getPath() == null) throw new java.lang.IllegalArgumentException("URI is not hierarchical or not a file URI");
            path = normalize(uri.getPath());
        }

        static string normalize(string p)
        {
            // Backslashes are turned into forward slashes wherever the separator is '/', unlike
            // Java on Unix, which keeps a backslash as an ordinary file-name character.
            if (separatorChar == '/') p = p.Replace('\\', '/');
            var sb = new System.Text.StringBuilder(p.Length);
            foreach (var c in p) if (!(c == separatorChar && sb.Length > 0 && sb[sb.Length - 1] == separatorChar)) sb.Append(c);
            if (sb.Length > 1 && sb[sb.Length - 1] == separatorChar) sb.Length--;
            return sb.ToString();
        }
        string full => IO.Path.GetFullPath(path.Length == 0 ? "." : path);

        public virtual string getName() { int i = path.LastIndexOf(separatorChar); return path.Substring(i + 1); }
        public virtual string getPath() => path;
        public virtual string getParent()
        {
            int i = path.LastIndexOf(separatorChar);
            if (i < 0) return null;
            return i == 0 ? (path.Length > 1 ? separator : null) : path.Substring(0, i);
        }
        public virtual File getParentFile() { var p = getParent(); return p == null ? null : new File(p); }
        public virtual bool isAbsolute() => IO.Path.IsPathRooted(path);
        public virtual string getAbsolutePath() => isAbsolute() ? path : normalize(IO.Path.Combine(IO.Directory.GetCurrentDirectory(), path));
        public virtual File getAbsoluteFile() => new File(getAbsolutePath());
        public virtual bool exists() => IO.File.Exists(full) || IO.Directory.Exists(full);
        public virtual bool isDirectory() => IO.Directory.Exists(full);
        public virtual bool isFile() => IO.File.Exists(full);
        /// <summary>
        /// Any existing path counts as readable, whereas Java's canRead checks the process's real
        /// read permission.
        /// </summary>
        public virtual bool canRead() => exists();
        /// <summary>
        /// Only the read-only attribute is checked, and a directory always counts as writable,
        /// whereas Java checks the real write permission.
        /// </summary>
        public virtual bool canWrite() => isDirectory() || (isFile() && (IO.File.GetAttributes(full) & IO.FileAttributes.ReadOnly) == 0);
        /// <summary>
        /// Any existing path counts as executable, whereas Java's canExecute checks the real
        /// execute permission.
        /// </summary>
        public virtual bool canExecute() => exists();
        public virtual long length() => isFile() ? new IO.FileInfo(full).Length : 0L;
        public virtual long lastModified() => exists() ? (long)(IO.File.GetLastWriteTimeUtc(full) - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalMilliseconds : 0L;
        public virtual bool delete()
        {
            try
            {
                if (IO.File.Exists(full)) { IO.File.Delete(full); return true; }
                if (IO.Directory.Exists(full) && IO.Directory.GetFileSystemEntries(full).Length == 0) { IO.Directory.Delete(full); return true; }
            }
            catch (System.Exception) { }
            return false;
        }
        static readonly System.Collections.Generic.List<string> onExit = new System.Collections.Generic.List<string>();
        public virtual void deleteOnExit()
        {
            lock (onExit)
            {
                if (onExit.Count == 0) System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { lock (onExit) for (int i = onExit.Count - 1; i >= 0; i--) new File(onExit[i]).delete(); };
                onExit.Add(full);
            }
        }
        public virtual bool mkdir()
        {
            if (exists()) return false;
            var parent = IO.Path.GetDirectoryName(full);
            if (parent != null && !IO.Directory.Exists(parent)) return false;
            try { IO.Directory.CreateDirectory(full); return true; } catch (System.Exception) { return false; }
        }
        public virtual bool mkdirs()
        {
            if (exists()) return false;
            try { IO.Directory.CreateDirectory(full); return true; } catch (System.Exception) { return false; }
        }
        public virtual bool createNewFile()
        {
            try { using (new IO.FileStream(full, IO.FileMode.CreateNew)) { } return true; }
            catch (IO.IOException) when (exists()) { return false; }
            catch (System.Exception e) { throw IOUtil.map(e); }
        }
        public virtual bool renameTo(File dest)
        {
            try
            {
                if (IO.File.Exists(full)) IO.File.Move(full, dest.full); else if (IO.Directory.Exists(full)) IO.Directory.Move(full, dest.full); else return false;
                return true;
            }
            catch (System.Exception) { return false; }
        }
        public virtual string[] list()
        {
            if (!isDirectory()) return null;
            try { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(IO.Directory.GetFileSystemEntries(full), IO.Path.GetFileName)); }
            catch (System.Exception) { return null; }
        }
        public virtual string[] list(FilenameFilter filter) { var n = list(); return n == null ? null : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(n, x => filter == null || filter.accept(this, x))); }
        public virtual File[] listFiles() { var n = list(); return n == null ? null : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(n, x => new File(this, x))); }
        public virtual File[] listFiles(FilenameFilter filter) { var n = list(filter); return n == null ? null : System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(n, x => new File(this, x))); }
        public virtual java.net.URI toURI()
        {
            var p = getAbsolutePath().Replace(separatorChar, '/');
            if (!p.StartsWith("/")) p = "/" + p;
            if (isDirectory() && !p.EndsWith("/")) p += "/";
            return new java.net.URI("file", null, p, null);
        }
        public static File createTempFile(string prefix, string suffix, File directory)
        {
            if (prefix.Length < 3) throw new java.lang.IllegalArgumentException("Prefix string too short");
            var dir = directory?.full ?? IO.Path.GetTempPath();
            var rnd = new System.Random();
            while (true)
            {
                var f = new File(IO.Path.Combine(dir, prefix + ((long)(rnd.NextDouble() * long.MaxValue)).ToString() + (suffix ?? ".tmp")));
                if (f.createNewFile()) return f;
            }
        }
        /// <summary>
        /// Paths compare ordinally, and so case-sensitively, on every platform, and equals and
        /// hashCode follow the same rule, whereas Java's File on Windows ignores case.
        /// </summary>
        public virtual int compareTo(object o) => string.CompareOrdinal(path, ((File)o).path);
        int System.IComparable.CompareTo(object o) => compareTo(o);
        public override bool equals(object o) => o is File f && f.path == path;
        public override int hashCode() => java.lang.String.instancehelper_hashCode(path);
        public override string toString() => path;
    }

    public class FileInputStream : InputStream
    {
        readonly IO.Stream s;
        public FileInputStream(string name) : this(new File(name)) { }
        public FileInputStream(File file)
        {
            if (file.isDirectory()) throw new FileNotFoundException(file.getPath() + " (Is a directory)");
            try { s = new IO.FileStream(file.getAbsolutePath(), IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.ReadWrite | IO.FileShare.Delete); }
            catch (System.Exception e) { throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")"); }
        }
        public override int read() { try { return s.ReadByte(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override int read(byte[] b, int off, int len)
        {
            if (len == 0) return 0;
            try { int n = s.Read(b, off, len); return n == 0 ? -1 : n; } catch (System.Exception e) { throw IOUtil.map(e); }
        }
        public override int available() { try { return s.CanSeek ? (int)System.Math.Max(0, s.Length - s.Position) : 0; } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void close() => s.Dispose();
    }

    public class FileOutputStream : OutputStream
    {
        readonly IO.Stream s;
        public FileOutputStream(string name) : this(new File(name), false) { }
        public FileOutputStream(string name, bool append) : this(new File(name), append) { }
        public FileOutputStream(File file) : this(file, false) { }
        public FileOutputStream(File file, bool append)
        {
            if (file.isDirectory()) throw new FileNotFoundException(file.getPath() + " (Is a directory)");
            try { s = new IO.FileStream(file.getAbsolutePath(), append ? IO.FileMode.Append : IO.FileMode.Create, IO.FileAccess.Write, IO.FileShare.ReadWrite | IO.FileShare.Delete); }
            catch (System.Exception e) { throw new FileNotFoundException(file.getPath() + " (" + e.Message + ")"); }
        }
        public override void write(int b) { try { s.WriteByte((byte)b); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void write(byte[] b, int off, int len) { try { s.Write(b, off, len); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void flush() { try { s.Flush(); } catch (System.Exception e) { throw IOUtil.map(e); } }
        public override void close() => s.Dispose();
    }
}
