// Stand-in for java.lang.Class (Java class library), written for 002's calls: Java names over .NET types, lookup of
// classes by name in the loaded assemblies, instantiation and constructors by reflection.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using java.lang.reflect;

namespace java.lang
{
    /// <summary>
    /// Wraps a .NET Type under a Java class name. forName looks names up in the loaded assemblies
    /// and then in the DLLs of the program and working folders, and reflection supplies instances
    /// and constructors.
    /// </summary>
    [Serializable]
    public sealed class Class : Object
    {
        static readonly ConcurrentDictionary<Type, Class> byType = new ConcurrentDictionary<Type, Class>();
        static readonly ConcurrentDictionary<string, Type> byName = new ConcurrentDictionary<string, Type>();

        internal readonly Type type;

        Class(Type type) { this.type = type; }

        internal static Class of(Type t) => t == null ? null : byType.GetOrAdd(t, x => new Class(x));

        public static implicit operator Class(Type t) => of(t);

        public static Class forName(string name) => forName(name, true, null);
        public static Class forName(string name, ikvm.@internal.CallerID caller) => forName(name, true, null);

        /// <summary>
        /// The loader argument is ignored and every name is searched in the same assemblies, while
        /// Java asks the given loader, or the bootstrap loader for null.
        /// </summary>
        public static Class forName(string name, bool initialize, ClassLoader loader)
        {
            if (name == null) throw new NullPointerException();
            Type t = byName.GetOrAdd(name, find);
            if (t == null)
            {
                byName.TryRemove(name, out _);
                throw new ClassNotFoundException(name);
            }
            if (initialize) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return of(t);
        }

        static Type find(string name)
        {
            switch (name)
            {
                case "java.lang.String": return typeof(string);
                case "java.lang.Throwable": return typeof(Throwable);
            }
            if (name.StartsWith("["))
            {
                Type e = elementType(name.Substring(1));
                return e?.MakeArrayType();
            }
            string clr = name.Replace('$', '+');
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = null;
                try { t = asm.GetType(clr, false); } catch (global::System.Exception) { }
                if (t != null) return t;
            }
            foreach (string dir in new[] { AppDomain.CurrentDomain.BaseDirectory, Environment.CurrentDirectory })
            {
                string[] files;
                try { files = Directory.GetFiles(dir, "*.dll"); } catch (global::System.Exception) { continue; }
                foreach (string f in files)
                {
                    try
                    {
                        var an = AssemblyName.GetAssemblyName(f);
                        var t = Assembly.Load(an).GetType(clr, false);
                        if (t != null) return t;
                    }
                    catch (global::System.Exception) { }
                }
            }
            return null;
        }

        static Type elementType(string d)
        {
            switch (d[0])
            {
                case 'Z': return typeof(bool);
                case 'B': return typeof(byte);
                case 'C': return typeof(char);
                case 'S': return typeof(short);
                case 'I': return typeof(int);
                case 'J': return typeof(long);
                case 'F': return typeof(float);
                case 'D': return typeof(double);
                case '[': return elementType(d.Substring(1))?.MakeArrayType();
                case 'L': return find(d.Substring(1, d.Length - 2));
                default: return null;
            }
        }

        public string getName()
        {
            if (type == typeof(string)) return "java.lang.String";
            if (type == typeof(object)) return "java.lang.Object";
            if (type == typeof(global::System.Exception)) return "java.lang.Throwable";
            if (type.IsPrimitive)
                return type == typeof(int) ? "int" : type == typeof(long) ? "long" : type == typeof(bool) ? "boolean" : type == typeof(double) ? "double"
                    : type == typeof(float) ? "float" : type == typeof(char) ? "char" : type == typeof(short) ? "short" : type == typeof(byte) || type == typeof(sbyte) ? "byte" : type.FullName;
            if (type == typeof(void)) return "void";
            if (type.IsArray)
            {
                var e = type.GetElementType();
                string code = e == typeof(int) ? "I" : e == typeof(long) ? "J" : e == typeof(double) ? "D" : e == typeof(float) ? "F"
                    : e == typeof(bool) ? "Z" : e == typeof(char) ? "C" : e == typeof(byte) || e == typeof(sbyte) ? "B" : e == typeof(short) ? "S"
                    : e.IsArray ? of(e).getName() : "L" + of(e).getName() + ";";
                return "[" + code;
            }
            return (type.FullName ?? type.Name).Replace('+', '$');
        }

        public string getSimpleName()
        {
            if (type.IsArray) return of(type.GetElementType()).getSimpleName() + "[]";
            string n = getName();
            int i = global::System.Math.Max(n.LastIndexOf('.'), n.LastIndexOf('$'));
            return n.Substring(i + 1);
        }

        static Type norm(Type t) => t == typeof(object) ? typeof(Object) : t;

        public bool isInstance(object o)
        {
            if (o == null) return false;
            if (type == typeof(Object) || type == typeof(object)) return true;
            return type.IsInstanceOfType(o);
        }

        public bool isAssignableFrom(Class c)
        {
            if (c == null) throw new NullPointerException();
            if ((type == typeof(Object) || type == typeof(object)) && !c.type.IsPrimitive) return true;
            return type.IsAssignableFrom(c.type) || norm(type) == norm(c.type);
        }

        public object newInstance()
        {
            if (type.IsAbstract || type.IsInterface || type.IsArray || type.IsPrimitive) throw new InstantiationException(getName());
            var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) throw new InstantiationException(getName());
            // Refuses only private constructors, while Java also refuses package-private or
            // protected ones the caller cannot reach, which succeed here.
            if (ctor.IsPrivate) throw new IllegalAccessException("Class can not access a member of class " + getName() + " with modifiers \"private\"");
            try { return ctor.Invoke(null); }
            catch (TargetInvocationException e) { throw unwrap(e); }
        }

        public object newInstance(ikvm.@internal.CallerID caller) => newInstance();

        internal static global::System.Exception unwrap(TargetInvocationException e)
        {
            return e.InnerException ?? e;
        }

        static Type[] types(Class[] ps)
        {
            var t = new Type[ps == null ? 0 : ps.Length];
            for (int i = 0; i < t.Length; i++) t[i] = ps[i].type == typeof(Object) ? typeof(object) : ps[i].type;
            return t;
        }

        Constructor ctor(Class[] ps, BindingFlags flags)
        {
            var c = type.GetConstructor(BindingFlags.Instance | flags, null, types(ps), null);
            // The message always ends in "()", while Java lists the requested parameter types
            // inside the parentheses.
            if (c == null) throw new NoSuchMethodException(getName() + ".<init>()");
            return new Constructor(c);
        }

        public Constructor getConstructor(params Class[] parameterTypes) => ctor(parameterTypes, BindingFlags.Public);
        public Constructor getDeclaredConstructor(Class[] parameterTypes, ikvm.@internal.CallerID caller) => ctor(parameterTypes, BindingFlags.Public | BindingFlags.NonPublic);

        /// <summary>
        /// Always returns the system loader, while Java gives null for bootstrap classes such as
        /// String.
        /// </summary>
        public ClassLoader getClassLoader() => ClassLoader.getSystemClassLoader();
        public ClassLoader getClassLoader(ikvm.@internal.CallerID caller) => ClassLoader.getSystemClassLoader();

        public override string toString() => (type.IsInterface ? "interface " : type.IsPrimitive ? "" : "class ") + getName();
    }
}
