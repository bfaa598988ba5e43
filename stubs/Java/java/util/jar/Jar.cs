// Stand-in for java.util.jar (JarFile, JarEntry, JarOutputStream, Manifest) of the Java class library, over the java.util.zip stand-in, written for 002's calls.
namespace java.util.jar
{
    public class JarEntry : java.util.zip.ZipEntry
    {
        public JarEntry(string name) : base(name) { }
        public JarEntry(java.util.zip.ZipEntry ze) : base(ze) { }
        public JarEntry(JarEntry je) : base(je) { }
    }

    public class Manifest : java.lang.Object
    {
        readonly java.util.HashMap main = new java.util.HashMap();
        public Manifest() { }
        public Manifest(java.io.InputStream @is) { read(@is); }
        public virtual java.util.Map getMainAttributes() => main;
        public virtual void read(java.io.InputStream @is)
        {
            var br = new java.io.BufferedReader(new java.io.InputStreamReader(@is, "UTF-8")); string line, last = null;
            while ((line = br.readLine()) != null && line.Length > 0)
            {
                if (line.StartsWith(" ") && last != null) { main.put(last, (string)main.get(last) + line.Substring(1)); continue; }
                int i = line.IndexOf(": "); if (i <= 0) continue;
                last = line.Substring(0, i); main.put(last, line.Substring(i + 2));
            }
        }
        public virtual void write(java.io.OutputStream @out)
        {
            var sb = new System.Text.StringBuilder("Manifest-Version: " + (main.get("Manifest-Version") ?? "1.0") + "\r\n");
            for (var it = main.keySet().iterator(); it.hasNext();) { var k = (string)it.next(); if (k != "Manifest-Version") sb.Append(k).Append(": ").Append(main.get(k)).Append("\r\n"); }
            var b = java.io.IOUtil.DefaultEncoding.GetBytes(sb.Append("\r\n").ToString());
            @out.write(b, 0, b.Length);
        }
    }

    public class JarFile : java.util.zip.ZipFile
    {
        public const string MANIFEST_NAME = "META-INF/MANIFEST.MF";
        public JarFile(string name) : base(name) { }
        public JarFile(string name, bool verify) : base(name) { }
        public JarFile(java.io.File file) : base(file) { }
        public JarFile(java.io.File file, bool verify) : base(file) { }
        public JarFile(java.io.File file, bool verify, int mode) : base(file) { }
        internal override java.util.zip.ZipEntry entryFor(System.IO.Compression.ZipArchiveEntry e) => fill(new JarEntry(e.FullName), e);
        public virtual JarEntry getJarEntry(string name) => (JarEntry)getEntry(name);
        public virtual Manifest getManifest()
        {
            var e = getEntry(MANIFEST_NAME);
            if (e == null) return null;
            var s = getInputStream(e); try { return new Manifest(s); } finally { s.close(); }
        }
    }

    public class JarOutputStream : java.util.zip.ZipOutputStream
    {
        public JarOutputStream(java.io.OutputStream @out) : base(@out) { }
        public JarOutputStream(java.io.OutputStream @out, Manifest man) : base(@out)
        {
            if (man == null) throw new java.lang.NullPointerException("man");
            putNextEntry(new java.util.zip.ZipEntry(JarFile.MANIFEST_NAME)); man.write(this); closeEntry();
        }
        public override void putNextEntry(java.util.zip.ZipEntry ze) => base.putNextEntry(ze);
    }
}
