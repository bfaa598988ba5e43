// Stand-in for java.lang.ClassLoader (Java class library), written for 002's calls: the class path is the program's
// folder (and its resources/ subfolder) plus the working folder; classes are found by name in the loaded assemblies.
using System;
using System.IO;

namespace java.lang
{
    public abstract class ClassLoader : Object
    {
        static readonly ClassLoader system = new AppClassLoader();

        protected ClassLoader() { }

        public static ClassLoader getSystemClassLoader() => system;
        public static ClassLoader getSystemClassLoader(ikvm.@internal.CallerID caller) => system;

        public virtual Class loadClass(string name) => loadClass(name, false);
        protected virtual Class loadClass(string name, bool resolve) => Class.forName(name, false, this);

        public virtual java.net.URL getResource(string name)
        {
            string path = findResourceFile(name);
            return path == null ? null : new java.net.URL("file:" + path.Replace('\\', '/'));
        }

        public static string findResourceFile(string name)
        {
            if (name == null) throw new NullPointerException();
            name = name.TrimStart('/');
            foreach (string root in new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
                foreach (string sub in new[] { "resources", "" })
                {
                    string p = Path.GetFullPath(Path.Combine(root, sub, name.Replace('/', Path.DirectorySeparatorChar)));
                    if (File.Exists(p) || Directory.Exists(p)) return p;
                }
            return null;
        }

        sealed class AppClassLoader : ClassLoader { }
    }
}
