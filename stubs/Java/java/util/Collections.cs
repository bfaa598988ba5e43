// Stand-in for java.util.Collections and java.util.Arrays (Java class library), written for 002's calls.
using SRS = System.Runtime.Serialization;

namespace java.util
{
    public class Collections : java.lang.Object
    {
        public static readonly List EMPTY_LIST = new ArrayAsList(new object[0]);
        public static Enumeration enumeration(Collection c) => new IterEnum(c.iterator());
        public static ArrayList list(Enumeration e) { var r = new ArrayList(); while (e.hasMoreElements()) r.add(e.nextElement()); return r; }
        public static void sort(List list) => sort(list, null);
        public static Comparator reverseOrder() => new ReverseOrder();
        sealed class ReverseOrder : java.lang.Object, Comparator
        {
            public int compare(object a, object b) => java.lang.Comparable.__Helper.compareTo(b, a);
        }
        public static void sort(List list, Comparator c)
        {
            var a = list.toArray(); Jh.sort(a, 0, a.Length, c);
            var it = list.listIterator(); foreach (var o in a) { it.next(); it.set(o); }
        }
        public static void shuffle(List list) => shuffle(list, new Random());
        public static void shuffle(List list, Random rnd)
        {
            var a = list.toArray();
            for (int i = a.Length; i > 1; i--) { int j = rnd.nextInt(i); var t = a[i - 1]; a[i - 1] = a[j]; a[j] = t; }
            var it = list.listIterator(); foreach (var o in a) { it.next(); it.set(o); }
        }
        public static List synchronizedList(List list) => new SyncList(list);
        public static Map synchronizedMap(Map m) => new SyncMap(m);
        public static Set synchronizedSet(Set s) => new SyncSet(s);

        // Synchronized wrappers lock on the wrapper itself; iteration is the caller's to lock (as in Java).
        [System.Serializable]
        class SyncColl : java.lang.Object, Collection
        {
            internal readonly Collection c;
            internal SyncColl(Collection c) { this.c = c; }
            public int size() { lock (this) return c.size(); }
            public bool isEmpty() { lock (this) return c.isEmpty(); }
            public bool contains(object o) { lock (this) return c.contains(o); }
            public Iterator iterator() => c.iterator();
            public object[] toArray() { lock (this) return c.toArray(); }
            public object[] toArray(object[] a) { lock (this) return c.toArray(a); }
            public bool add(object o) { lock (this) return c.add(o); }
            public bool remove(object o) { lock (this) return c.remove(o); }
            public bool addAll(Collection x) { lock (this) return c.addAll(x); }
            public bool containsAll(Collection x) { lock (this) return c.containsAll(x); }
            public bool removeAll(Collection x) { lock (this) return c.removeAll(x); }
            public void clear() { lock (this) c.clear(); }
            public override bool equals(object o) { lock (this) return ReferenceEquals(o, this) || c.equals(o); }
            public override int hashCode() { lock (this) return c.hashCode(); }
            public override string toString() { lock (this) return Jh.str(c); }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new IterEnumerator(this);
        }
        [System.Serializable]
        sealed class SyncSet : SyncColl, Set { internal SyncSet(Set s) : base(s) { } }
        [System.Serializable]
        sealed class SyncList : SyncColl, List
        {
            readonly List l;
            internal SyncList(List l) : base(l) { this.l = l; }
            public object get(int index) { lock (this) return l.get(index); }
            public object set(int index, object element) { lock (this) return l.set(index, element); }
            public void add(int index, object element) { lock (this) l.add(index, element); }
            public object remove(int index) { lock (this) return l.remove(index); }
            public int indexOf(object o) { lock (this) return l.indexOf(o); }
            public int lastIndexOf(object o) { lock (this) return l.lastIndexOf(o); }
            public ListIterator listIterator() => l.listIterator();
            public ListIterator listIterator(int index) => l.listIterator(index);
            object System.Collections.IList.this[int index] { get => get(index); set => set(index, value); }
            int System.Collections.ICollection.Count => size();
            bool System.Collections.IList.IsReadOnly => false;
            bool System.Collections.IList.IsFixedSize => false;
            object System.Collections.ICollection.SyncRoot => this;
            bool System.Collections.ICollection.IsSynchronized => true;
            int System.Collections.IList.Add(object o) { lock (this) return NetList.Add(l, o); }
            bool System.Collections.IList.Contains(object o) => contains(o);
            int System.Collections.IList.IndexOf(object o) => indexOf(o);
            void System.Collections.IList.Insert(int i, object o) => add(i, o);
            void System.Collections.IList.Remove(object o) => remove(o);
            void System.Collections.IList.RemoveAt(int i) => remove(i);
            void System.Collections.IList.Clear() => clear();
            void System.Collections.ICollection.CopyTo(System.Array a, int i) { lock (this) NetList.CopyTo(l, a, i); }
        }
        [System.Serializable]
        sealed class SyncMap : java.lang.Object, Map
        {
            readonly Map m;
            internal SyncMap(Map m) { this.m = m; }
            public int size() { lock (this) return m.size(); }
            public bool isEmpty() { lock (this) return m.isEmpty(); }
            public bool containsKey(object key) { lock (this) return m.containsKey(key); }
            public bool containsValue(object value) { lock (this) return m.containsValue(value); }
            public object get(object key) { lock (this) return m.get(key); }
            public object put(object key, object value) { lock (this) return m.put(key, value); }
            public object remove(object key) { lock (this) return m.remove(key); }
            public void clear() { lock (this) m.clear(); }
            /// <summary>
            /// Each call wraps the key set in a new SyncSet that locks on itself, not on this map,
            /// and values and entrySet below do the same. Java's synchronizedMap caches its views
            /// and has them lock on the map's own mutex, so here holding the map's lock does not
            /// guard these views.
            /// </summary>
            public Set keySet() { lock (this) return new SyncSet(m.keySet()); }
            /// <summary>
            /// The plain SyncColl returned here passes equals and hashCode on to the wrapped values
            /// collection. Java's synchronized collection keeps Object's identity equality instead.
            /// </summary>
            public Collection values() { lock (this) return new SyncColl(m.values()); }
            public Set entrySet() { lock (this) return new SyncSet(m.entrySet()); }
            public override bool equals(object o) { lock (this) return ReferenceEquals(o, this) || m.equals(o); }
            public override int hashCode() { lock (this) return m.hashCode(); }
            public override string toString() { lock (this) return Jh.str(m); }
        }
    }

    // Fixed-size list backed by an array (Arrays.asList; an empty one is Collections.EMPTY_LIST).
    [System.Serializable]
    internal sealed class ArrayAsList : AbstractList, RandomAccess
    {
        readonly object[] a;
        internal ArrayAsList(object[] a) { this.a = a ?? throw new java.lang.NullPointerException(); }
        public override object get(int index) { Jh.checkIndex(index, a.Length); return a[index]; }
        public override object set(int index, object element) { Jh.checkIndex(index, a.Length); var o = a[index]; a[index] = element; return o; }
        public override int size() => a.Length;
        public override object[] toArray() => (object[])a.Clone();
    }

    public class Arrays : java.lang.Object
    {
        public static List asList(params object[] a) => new ArrayAsList(a);
        public static void sort(object[] a) => Jh.sort(a, 0, a.Length, null);
        public static void sort(object[] a, Comparator c) => Jh.sort(a, 0, a.Length, c);
        public static void sort(long[] a) => System.Array.Sort(a);
        public static void fill(bool[] a, bool v) { for (int i = 0; i < a.Length; i++) a[i] = v; }
        public static int binarySearch(object[] a, object key) => binarySearch(a, key, null);
        public static int binarySearch(object[] a, object key, Comparator c)
        {
            int lo = 0, hi = a.Length - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1, r = Jh.cmp(a[mid], key, c);
                if (r < 0) lo = mid + 1; else if (r > 0) hi = mid - 1; else return mid;
            }
            return -(lo + 1);
        }
        public static bool equals(object[] a, object[] b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a == null || b == null || a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) if (!Jh.eq(a[i], b[i])) return false;
            return true;
        }
        public static bool equals(long[] a, long[] b) => ReferenceEquals(a, b) || (a != null && b != null && System.Linq.Enumerable.SequenceEqual(a, b));
        public static string toString(object[] a) => a == null ? "null" : "[" + string.Join(", ", System.Linq.Enumerable.Select(a, Jh.str)) + "]";
        /// <summary>
        /// A negative newLength fails at array creation with .NET's OverflowException, where Java's
        /// Arrays.copyOf throws NegativeArraySizeException.
        /// </summary>
        public static int[] copyOf(int[] a, int newLength) { var r = new int[newLength]; System.Array.Copy(a, r, System.Math.Min(a.Length, newLength)); return r; }
    }
}
