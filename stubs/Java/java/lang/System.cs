// Stand-in for java.lang.System (Java class library), written for 002's calls: console streams, clock, exit,
// array copies, environment and the system properties 002 reads (and MainLauncher's -D and -cp set).
using System;
using System.Collections.Concurrent;
using System.IO;

namespace java.lang
{
    public static class System
    {
        public static readonly java.io.PrintStream @out = new java.io.PrintStream(java.io.IOUtil.fromStream(Console.OpenStandardOutput(), true), true);
        public static readonly java.io.PrintStream err = new java.io.PrintStream(java.io.IOUtil.fromStream(Console.OpenStandardError(), true), true);

        static readonly ConcurrentDictionary<string, string> props = initProps();

        static ConcurrentDictionary<string, string> initProps()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            var cp = new global::System.Text.StringBuilder(baseDir);
            try
            {
                // By default the class path lists the base directory and each .dll, .exe or .jar
                // in it, where Java starts from the -cp option, CLASSPATH or the current
                // directory.
                foreach (string f in Directory.GetFiles(baseDir))
                    if (f.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".jar", StringComparison.OrdinalIgnoreCase))
                        cp.Append(Path.PathSeparator).Append(f);
            }
            catch (global::System.Exception) { }
            // Only these eight keys exist at start, so keys Java always sets, such as os.name or
            // java.version, give null here; the specification version is fixed at 1.8.
            var p = new ConcurrentDictionary<string, string>();
            p["user.dir"] = Environment.CurrentDirectory;
            p["user.home"] = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            p["line.separator"] = Environment.NewLine;
            p["file.separator"] = Path.DirectorySeparatorChar.ToString();
            p["path.separator"] = Path.PathSeparator.ToString();
            p["java.class.path"] = cp.ToString();
            p["java.io.tmpdir"] = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
            p["java.specification.version"] = "1.8";
            return p;
        }

        public static long currentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public static void exit(int status) => Environment.Exit(status);

        public static string getProperty(string key)
        {
            if (key == null) throw new NullPointerException("key can't be null");
            if (key.Length == 0) throw new IllegalArgumentException("key can't be empty");
            return props.TryGetValue(key, out var v) ? v : null;
        }

        public static string getProperty(string key, string def) => getProperty(key) ?? def;

        public static string setProperty(string key, string value)
        {
            if (key == null) throw new NullPointerException("key can't be null");
            if (key.Length == 0) throw new IllegalArgumentException("key can't be empty");
            if (value == null) throw new NullPointerException();
            props.TryGetValue(key, out var old);
            props[key] = value;
            return old;
        }

        public static string getenv(string name) => Environment.GetEnvironmentVariable(name ?? throw new NullPointerException());

        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            if (src == null || dest == null) throw new NullPointerException();
            if (!(src is Array s) || !(dest is Array d)) throw new ArrayStoreException("arraycopy: source or destination type is not an array");
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos > s.Length - length || destPos > d.Length - length)
                throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds for length " + s.Length);
            try { Array.Copy(s, srcPos, d, destPos, length); }
            catch (global::System.Exception e) when (e is ArrayTypeMismatchException || e is InvalidCastException) { throw new ArrayStoreException(e.Message); }
        }
    }
}
