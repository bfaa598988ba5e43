// Shared helper of the JavaLibs stand-ins: moves bytes and text between java.io streams/readers/writers and .NET.
namespace JavaLibs
{
    internal static class JIO
    {
        internal static byte[] readAll(java.io.InputStream @in)
        {
            var ms = new System.IO.MemoryStream();
            var buf = new byte[8192];
            int n;
            while ((n = @in.read(buf, 0, buf.Length)) > 0) ms.Write(buf, 0, n);
            return ms.ToArray();
        }

        internal static string readAll(java.io.Reader r)
        {
            var sb = new System.Text.StringBuilder();
            var buf = new char[8192];
            int n;
            while ((n = r.read(buf, 0, buf.Length)) > 0) sb.Append(buf, 0, n);
            return sb.ToString();
        }

        internal static byte[] readAll(java.net.URL url)
        {
            var @in = url.openStream();
            try { return readAll(@in); } finally { @in.close(); }
        }

        internal static void write(java.io.OutputStream os, byte[] b) { os.write(b, 0, b.Length); os.flush(); }

        // .NET I/O failures surface as their Java counterparts.
        internal static System.Exception map(System.Exception e) =>
            e is System.IO.FileNotFoundException || e is System.IO.DirectoryNotFoundException ? new java.io.FileNotFoundException(e.Message)
            : e is System.IO.IOException || e is System.UnauthorizedAccessException ? new java.io.IOException(e.Message)
            : e;

        internal static System.Text.Encoding encoding(string name)
        {
            try { return name == null ? new System.Text.UTF8Encoding(false) : name.ToUpperInvariant().Replace("_", "-") == "UTF-8" || name.ToUpperInvariant() == "UTF8" ? new System.Text.UTF8Encoding(false) : System.Text.Encoding.GetEncoding(name); }
            catch (System.ArgumentException) { return new System.Text.UTF8Encoding(false); }
        }
    }
}
