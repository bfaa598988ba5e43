// Stand-in for the java.util collection interfaces (Iterator, Enumeration, Collection, List, Set, Map, Comparator, ...) of the Java class library, written for 002's calls.
using G = System.Collections.Generic;

namespace java.util
{
    public interface Iterator { bool hasNext(); object next(); void remove(); }
    public interface ListIterator : Iterator { bool hasPrevious(); object previous(); int nextIndex(); void set(object o); void add(object o); }
    public interface Enumeration { bool hasMoreElements(); object nextElement(); }
    public interface Comparator { int compare(object o1, object o2); }
    public interface EventListener { }
    public interface RandomAccess { }

    // Also enumerable from .NET (002 walks some lists with foreach, and uses one as System.Collections.IList).
    public interface Collection : java.lang.Iterable, System.Collections.IEnumerable
    {
        int size(); bool isEmpty(); bool contains(object o); new Iterator iterator();
        object[] toArray(); object[] toArray(object[] a);
        bool add(object o); bool remove(object o); bool addAll(Collection c);
        bool removeAll(Collection c); bool containsAll(Collection c); void clear();
        bool equals(object o); int hashCode();
    }
    public interface List : Collection, System.Collections.IList
    {
        object get(int index); object set(int index, object element); void add(int index, object element); object remove(int index);
        int indexOf(object o); int lastIndexOf(object o);
        ListIterator listIterator(); ListIterator listIterator(int index);
    }
    public interface Set : Collection { }
    public interface SortedSet : Set { }
    public interface Queue : Collection { }

    public interface Map
    {
        int size(); bool isEmpty(); bool containsKey(object key); bool containsValue(object value); object get(object key);
        object put(object key, object value); object remove(object key); void clear();
        Set keySet(); Collection values(); Set entrySet(); bool equals(object o); int hashCode();
        /// <summary>
        /// Entry here has only getKey and getValue. java.util.Map.Entry also has setValue, so
        /// entries from these maps cannot write a value back into their map.
        /// </summary>
        interface Entry { object getKey(); object getValue(); }
    }
    public interface SortedMap : Map { }

    // Shared helpers: Java equality, hashing, text and ordering for any receiver (rule A1.1).
    internal static class Jh
    {
        internal static bool eq(object a, object b) => a == null ? b == null : (ReferenceEquals(a, b) || java.lang.Object.instancehelper_equals(a, b));
        internal static int hash(object o) => o == null ? 0 : java.lang.Object.instancehelper_hashCode(o);
        internal static string str(object o) => o == null ? "null" : java.lang.Object.instancehelper_toString(o);
        internal static int cmp(object a, object b, Comparator c) => c != null ? c.compare(a, b) : java.lang.Comparable.__Helper.compareTo(a, b);
        internal static void sort(object[] a, int from, int to, Comparator c)
        {
            if (to - from < 2) return;
            var part = new object[to - from]; System.Array.Copy(a, from, part, 0, part.Length);
            var sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(part, x => x, new JComparer(c))); // stable, like Java's merge sort
            System.Array.Copy(sorted, 0, a, from, sorted.Length);
        }
        internal static void checkIndex(int i, int size) { if (i < 0 || i >= size) throw new java.lang.IndexOutOfBoundsException("Index: " + i + ", Size: " + size); }
    }
    [System.Serializable]
    // .NET views of a Java collection/list: enumeration through its iterator, IList members mapped to the Java ones.
    internal sealed class IterEnumerator : System.Collections.IEnumerator
    {
        readonly Collection c; Iterator it; object cur;
        internal IterEnumerator(Collection c) { this.c = c; it = c.iterator(); }
        public bool MoveNext() { if (!it.hasNext()) return false; cur = it.next(); return true; }
        public object Current => cur;
        public void Reset() { it = c.iterator(); }
    }
    internal static class NetList
    {
        internal static int Add(List l, object o) { l.add(o); return l.size() - 1; }
        internal static void CopyTo(Collection c, System.Array a, int i) => System.Array.Copy(c.toArray(), 0, a, i, c.size());
    }

    [System.Serializable]
    internal sealed class JComparer : G.IComparer<object>
    {
        readonly Comparator c; internal JComparer(Comparator c) { this.c = c; }
        public int Compare(object a, object b) => Jh.cmp(a, b, c);
    }
    [System.Serializable]
    internal sealed class JEq : G.IEqualityComparer<object>
    {
        internal static readonly JEq I = new JEq();
        public new bool Equals(object a, object b) => Jh.eq(a, b);
        public int GetHashCode(object o) => Jh.hash(o);
    }
    [System.Serializable]
    internal sealed class IdEq : G.IEqualityComparer<object>
    {
        internal static readonly IdEq I = new IdEq();
        public new bool Equals(object a, object b) => ReferenceEquals(a, b);
        public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
    }

    [System.Serializable] public class NoSuchElementException : java.lang.RuntimeException
    {
        public NoSuchElementException() { } public NoSuchElementException(string s) : base(s) { }
    }
    [System.Serializable] public class EmptyStackException : java.lang.RuntimeException
    {
        public EmptyStackException() { }
    }
    [System.Serializable] public class MissingResourceException : java.lang.RuntimeException
    {
        /// <summary>
        /// className and key are dropped here, while Java's MissingResourceException keeps them for
        /// getClassName and getKey.
        /// </summary>
        public MissingResourceException(string s, string className, string key) : base(s) { }
    }
}
