// Stand-in for the java.lang interfaces, ghost interfaces and annotations (Java class library) 002 uses:
// Comparable, Runnable, Iterable, AutoCloseable, Cloneable, Deprecated.
namespace java.lang
{
    public interface Comparable : global::System.IComparable
    {
        int compareTo(object obj);

        public static class __Helper
        {
            public static int compareTo(object a, object b)
            {
                if (a == null) throw new NullPointerException();
                switch (a)
                {
                    case Comparable c: return c.compareTo(b);
                    case string s: return String.instancehelper_compareTo(s, (string)b);
                    case global::System.IComparable ic:
                        try { return ic.CompareTo(b); }
                        catch (global::System.ArgumentException) { throw new ClassCastException(b?.GetType().FullName); }
                    default: throw new ClassCastException(a.GetType().FullName + " cannot be cast to java.lang.Comparable");
                }
            }
        }
    }

    public interface Runnable
    {
        void run();
    }

    /// <summary>
    /// Declares no members in this stub, unlike Java's Iterable, which declares iterator().
    /// </summary>
    public interface Iterable
    {
    }

    /// <summary>
    /// Empty in this stub, unlike Java's AutoCloseable, which declares close().
    /// </summary>
    public interface AutoCloseable
    {
    }

    public struct Cloneable
    {
        public object __n419d09ce27d40ccf8a2fb2a7;
        public interface __Interface { }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    public sealed class DeprecatedAttribute : global::System.Attribute { }
}
