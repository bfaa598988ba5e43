// Stand-in for java.util.jar (JarFile, JarEntry, JarOutputStream) of the Java class library, over the java.util.zip stand-in, written for 002's calls.
namespace java.util.jar
{
    public class JarEntry : java.util.zip.ZipEntry
    {
        public JarEntry(string name) : base(name) { }
    }

    public class JarFile : java.util.zip.ZipFile
    {
        public JarFile(string name) : base(name) { }
        internal override java.util.zip.ZipEntry entryFor(System.IO.Compression.ZipArchiveEntry e) => fill(new JarEntry(e.FullName), e);
        public virtual JarEntry getJarEntry(string name) => (JarEntry)getEntry(name);
    }

    public class JarOutputStream : java.util.zip.ZipOutputStream
    {
        public JarOutputStream(java.io.OutputStream @out) : base(@out) { }
        public override void putNextEntry(java.util.zip.ZipEntry ze) => base.putNextEntry(ze);
    }
}
