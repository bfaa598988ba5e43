// Stand-in for java.util.AbstractMap/HashMap/LinkedHashMap/IdentityHashMap/WeakHashMap/TreeMap/Dictionary/Hashtable (Java class library), written for 002's calls.
using System.Text;
using G = System.Collections.Generic;
using SRS = System.Runtime.Serialization;
using MI = System.Runtime.CompilerServices.MethodImplAttribute;
using MIO = System.Runtime.CompilerServices.MethodImplOptions;

namespace java.util
{
    // Insertion-ordered hash storage with Java equality (or identity); every operation locks the store.
    [System.Serializable]
    internal sealed class HashStore
    {
        [System.Serializable]
        internal sealed class Node : java.lang.Object, Map.Entry
        {
            internal object k, v;
            internal Node(object k, object v) { this.k = k; this.v = v; }
            public object getKey() => k;
            public object getValue() => v;
            public override bool equals(object o) => o is Map.Entry e && Jh.eq(k, e.getKey()) && Jh.eq(v, e.getValue());
            public override int hashCode() => Jh.hash(k) ^ Jh.hash(v);
            public override string toString() => Jh.str(k) + "=" + Jh.str(v);
        }
        [System.Serializable] sealed class NullKeyT { }
        static readonly object NullKey = new NullKeyT();
        readonly G.IEqualityComparer<object> cmp;
        internal readonly G.LinkedList<Node> order = new G.LinkedList<Node>();
        [System.NonSerialized] G.Dictionary<object, G.LinkedListNode<Node>> d;
        internal HashStore(G.IEqualityComparer<object> cmp) { this.cmp = cmp; }
        G.Dictionary<object, G.LinkedListNode<Node>> D
        {
            get
            {
                if (d == null) { d = new G.Dictionary<object, G.LinkedListNode<Node>>(cmp); for (var n = order.First; n != null; n = n.Next) d[n.Value.k ?? NullKey] = n; }
                return d;
            }
        }
        internal int Count { get { lock (this) return order.Count; } }
        internal Node Find(object k)
        {
            lock (this)
            {
                if (!D.TryGetValue(k ?? NullKey, out var n)) return null;
                return n.Value;
            }
        }
        internal object Get(object k) => Find(k)?.v;
        internal bool Add(object k, object v, out object old)
        {
            lock (this)
            {
                if (D.TryGetValue(k ?? NullKey, out var n)) { old = n.Value.v; n.Value.v = v; return false; }
                D[k ?? NullKey] = order.AddLast(new Node(k, v)); old = null; return true;
            }
        }
        internal object Put(object k, object v) { Add(k, v, out var old); return old; }
        internal Node Remove(object k)
        {
            lock (this)
            {
                if (!D.TryGetValue(k ?? NullKey, out var n)) return null;
                D.Remove(k ?? NullKey); order.Remove(n); return n.Value;
            }
        }
        internal void Clear() { lock (this) { D.Clear(); order.Clear(); } }
        internal bool ContainsValue(object v) { lock (this) { foreach (var n in order) if (Jh.eq(v, n.v)) return true; return false; } }
        internal Iterator Iter(int kind) { lock (this) return new StoreIter(this, order.First, kind); }
        internal object[] Keys() { lock (this) { var r = new object[order.Count]; int i = 0; foreach (var n in order) r[i++] = n.k; return r; } }

        // kind 0 = keys, 1 = values, 2 = entries; remove() deletes the last returned entry.
        sealed class StoreIter : java.lang.Object, Iterator
        {
            readonly HashStore s; readonly int kind; G.LinkedListNode<Node> nxt; Node cur;
            internal StoreIter(HashStore s, G.LinkedListNode<Node> first, int kind) { this.s = s; nxt = first; this.kind = kind; }
            public bool hasNext() => nxt != null;
            /// <summary>
            /// No modification count is checked, so changing the map during iteration never raises
            /// ConcurrentModificationException as Java's HashMap iterators do.
            /// </summary>
            public object next()
            {
                lock (s)
                {
                    if (nxt == null) throw new NoSuchElementException();
                    cur = nxt.Value; nxt = nxt.Next;
                    return kind == 0 ? cur.k : kind == 1 ? cur.v : cur;
                }
            }
            public void remove() { if (cur == null) throw new java.lang.IllegalStateException(); s.Remove(cur.k); cur = null; }
        }
    }

    // Key set (kind 0) or entry set (kind 2) view of a map.
    [System.Serializable]
    internal sealed class MapSetView : AbstractSet
    {
        readonly Map m; readonly System.Func<int, Iterator> it; readonly int kind;
        internal MapSetView(Map m, System.Func<int, Iterator> it, int kind) { this.m = m; this.it = it; this.kind = kind; }
        public override Iterator iterator() => it(kind);
        public override int size() => m.size();
        public override void clear() => m.clear();
        public override bool contains(object o) => kind == 0 ? m.containsKey(o) : o is Map.Entry e && m.containsKey(e.getKey()) && Jh.eq(m.get(e.getKey()), e.getValue());
        public override bool remove(object o)
        {
            if (!contains(o)) return false;
            m.remove(kind == 0 ? o : ((Map.Entry)o).getKey()); return true;
        }
    }
    [System.Serializable]
    internal sealed class MapValuesView : AbstractCollection
    {
        readonly Map m; readonly System.Func<int, Iterator> it;
        internal MapValuesView(Map m, System.Func<int, Iterator> it) { this.m = m; this.it = it; }
        public override Iterator iterator() => it(1);
        public override int size() => m.size();
        public override void clear() => m.clear();
        public override bool contains(object o) => m.containsValue(o);
    }
    // Maps an entry iterator to keys/values/entries.
    internal sealed class EntryIter : java.lang.Object, Iterator
    {
        readonly Iterator e; readonly int kind;
        internal EntryIter(Iterator e, int kind) { this.e = e; this.kind = kind; }
        public bool hasNext() => e.hasNext();
        public object next() { var x = (Map.Entry)e.next(); return kind == 0 ? x.getKey() : kind == 1 ? x.getValue() : x; }
        public void remove() => e.remove();
    }

    [System.Serializable]
    public abstract class AbstractMap : java.lang.Object, Map
    {
        internal HashStore st;   // set by the hash-based maps of this library
        protected AbstractMap() { }
        public virtual Set entrySet() => st != null ? new MapSetView(this, st.Iter, 2) : throw new java.lang.UnsupportedOperationException();
        public virtual int size() => st != null ? st.Count : entrySet().size();
        public virtual bool isEmpty() => size() == 0;
        public virtual bool containsKey(object key)
        {
            if (st != null) return st.Find(key) != null;
            for (var it = entrySet().iterator(); it.hasNext();) if (Jh.eq(key, ((Map.Entry)it.next()).getKey())) return true;
            return false;
        }
        public virtual bool containsValue(object value)
        {
            if (st != null) return st.ContainsValue(value);
            for (var it = entrySet().iterator(); it.hasNext();) if (Jh.eq(value, ((Map.Entry)it.next()).getValue())) return true;
            return false;
        }
        public virtual object get(object key)
        {
            if (st != null) return st.Get(key);
            for (var it = entrySet().iterator(); it.hasNext();) { var e = (Map.Entry)it.next(); if (Jh.eq(key, e.getKey())) return e.getValue(); }
            return null;
        }
        public virtual object put(object key, object value) => st != null ? st.Put(key, value) : throw new java.lang.UnsupportedOperationException();
        public virtual object remove(object key)
        {
            if (st != null) return st.Remove(key)?.v;
            for (var it = entrySet().iterator(); it.hasNext();) { var e = (Map.Entry)it.next(); if (Jh.eq(key, e.getKey())) { var v = e.getValue(); it.remove(); return v; } }
            return null;
        }
        public virtual void clear() { if (st != null) st.Clear(); else entrySet().clear(); }
        public virtual Set keySet() => new MapSetView(this, st != null ?  st.Iter : k => new EntryIter(entrySet().iterator(), k), 0);
        public virtual Collection values() => new MapValuesView(this, st != null ?  st.Iter : k => new EntryIter(entrySet().iterator(), k));
        public override bool equals(object o) => MapUtil.equals(this, o);
        public override int hashCode() => MapUtil.hashCode(this);
        public override string toString() => MapUtil.toString(this);
    }

    internal static class MapUtil
    {
        internal static bool equals(Map m, object o)
        {
            if (ReferenceEquals(m, o)) return true;
            if (!(o is Map t) || t.size() != m.size()) return false;
            for (var it = m.entrySet().iterator(); it.hasNext();)
            {
                var e = (Map.Entry)it.next();
                // An exception thrown by t.get or t.containsKey propagates out of this method.
                // Java's AbstractMap.equals catches ClassCastException and NullPointerException
                // and returns false.
                if (e.getValue() == null ? !(t.get(e.getKey()) == null && t.containsKey(e.getKey())) : !Jh.eq(e.getValue(), t.get(e.getKey()))) return false;
            }
            return true;
        }
        internal static int hashCode(Map m) { int h = 0; for (var it = m.entrySet().iterator(); it.hasNext();) h = unchecked(h + Jh.hash(it.next())); return h; }
        internal static string toString(Map m)
        {
            var sb = new StringBuilder("{"); bool first = true;
            for (var it = m.entrySet().iterator(); it.hasNext();)
            {
                var e = (Map.Entry)it.next(); if (!first) sb.Append(", "); first = false;
                sb.Append(ReferenceEquals(e.getKey(), m) ? "(this Map)" : Jh.str(e.getKey())).Append('=').Append(ReferenceEquals(e.getValue(), m) ? "(this Map)" : Jh.str(e.getValue()));
            }
            return sb.Append('}').ToString();
        }
    }

    [System.Serializable]
    public class HashMap : AbstractMap, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Entries keep insertion order here, so a HashMap iterates like a LinkedHashMap, whereas
        /// Java's HashMap order follows its hash buckets and is not specified. Every operation also
        /// takes the store's lock, which Java's HashMap does not.
        /// </summary>
        public HashMap() { st = new HashStore(JEq.I); }
        public HashMap(int initialCapacity) : this() { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + initialCapacity); }
        protected HashMap(SRS.SerializationInfo info, SRS.StreamingContext context) : this() { }
    }

    [System.Serializable]
    public class LinkedHashMap : HashMap
    {
        public LinkedHashMap() { }
    }

    [System.Serializable]
    public class IdentityHashMap : AbstractMap, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Only key lookup uses identity here. equals, hashCode and the entry objects compare keys
        /// and values with Java equality, whereas Java's IdentityHashMap uses reference comparison
        /// and System.identityHashCode for these.
        /// </summary>
        public IdentityHashMap() { st = new HashStore(IdEq.I); }
    }

    // Keys are held strongly here: entries stay until removed (the weak-reference clearing is not modelled).
    public class WeakHashMap : AbstractMap
    {
        public WeakHashMap() { st = new HashStore(JEq.I); }
        public WeakHashMap(int initialCapacity) : this() { }
    }

    [System.Serializable]
    public class TreeMap : AbstractMap, SortedMap, java.io.Serializable.__Interface
    {
        /// <summary>
        /// Keys are kept in two parallel sorted lists, so put and remove shift elements in linear
        /// time, where Java's TreeMap is a red-black tree with logarithmic updates. Ordering is
        /// always the keys' natural Comparable order, since find passes no comparator.
        /// </summary>
        internal readonly G.List<object> ks = new G.List<object>(), vs = new G.List<object>();   // sorted keys, their values
        public TreeMap() { }
        // Binary search by Comparable; ~insertion point when absent.
        int find(object key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            int lo = 0, hi = ks.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) >> 1, r = Jh.cmp(ks[mid], key, null);
                if (r < 0) lo = mid + 1; else if (r > 0) hi = mid - 1; else return mid;
            }
            return ~lo;
        }
        public override int size() => ks.Count;
        public override bool containsKey(object key) => find(key) >= 0;
        public override object get(object key) { int i = find(key); return i >= 0 ? vs[i] : null; }
        public override object put(object key, object value)
        {
            if (ks.Count == 0) Jh.cmp(key, key, null);   // type check, as Java does for the first key
            int i = find(key);
            if (i >= 0) { var old = vs[i]; vs[i] = value; return old; }
            ks.Insert(~i, key); vs.Insert(~i, value); return null;
        }
        public override object remove(object key)
        {
            int i = find(key); if (i < 0) return null;
            var old = vs[i]; ks.RemoveAt(i); vs.RemoveAt(i); return old;
        }
        public override void clear() { ks.Clear(); vs.Clear(); }
        public override Set entrySet() => new MapSetView(this, k => new TreeIter(this, k), 2);
        public override Set keySet() => new MapSetView(this, k => new TreeIter(this, k), 0);
        public override Collection values() => new MapValuesView(this, k => new TreeIter(this, k));

        sealed class TreeIter : java.lang.Object, Iterator
        {
            readonly TreeMap m; readonly int kind; int i, last = -1;
            internal TreeIter(TreeMap m, int kind) { this.m = m; this.kind = kind; }
            public bool hasNext() => i < m.ks.Count;
            public object next()
            {
                if (i >= m.ks.Count) throw new NoSuchElementException();
                last = i++;
                var k = m.ks[last];
                return kind == 0 ? k : kind == 1 ? m.vs[last] : new TreeEntry(k, m.vs[last]);
            }
            public void remove() { if (last < 0) throw new java.lang.IllegalStateException(); m.ks.RemoveAt(last); m.vs.RemoveAt(last); i = last; last = -1; }
        }
        sealed class TreeEntry : java.lang.Object, Map.Entry
        {
            readonly object k; object v;
            internal TreeEntry(object k, object v) { this.k = k; this.v = v; }
            public object getKey() => k;
            public object getValue() => v;
            public override bool equals(object o) => o is Map.Entry e && Jh.eq(k, e.getKey()) && Jh.eq(v, e.getValue());
            public override int hashCode() => Jh.hash(k) ^ Jh.hash(v);
            public override string toString() => Jh.str(k) + "=" + Jh.str(v);
        }
    }

    public abstract class Dictionary : java.lang.Object
    {
        protected Dictionary() { }
        public abstract int size();
        public abstract bool isEmpty();
        public abstract Enumeration elements();
        public abstract object get(object key);
        public abstract object put(object key, object value);
        public abstract object remove(object key);
    }

    // Synchronized on the table itself (like Java); null keys and values are rejected.
    [System.Serializable]
    public class Hashtable : Dictionary, Map, java.io.Serializable.__Interface
    {
        internal HashStore st;
        public Hashtable() { st = new HashStore(JEq.I); }
        public Hashtable(int initialCapacity) : this() { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity); }
        static object nn(object o) => o ?? throw new java.lang.NullPointerException();
        [MI(MIO.Synchronized)] public override int size() => st.Count;
        [MI(MIO.Synchronized)] public override bool isEmpty() => st.Count == 0;
        [MI(MIO.Synchronized)] public virtual bool containsKey(object key) => st.Find(nn(key)) != null;
        [MI(MIO.Synchronized)] public virtual bool containsValue(object value) => st.ContainsValue(nn(value));
        [MI(MIO.Synchronized)] public override object get(object key) => st.Get(nn(key));
        [MI(MIO.Synchronized)] public override object put(object key, object value) => st.Put(nn(key), nn(value));
        [MI(MIO.Synchronized)] public override object remove(object key) => st.Remove(nn(key))?.v;
        [MI(MIO.Synchronized)] public virtual void clear() => st.Clear();
        public override Enumeration elements() => new IterEnum(st.Iter(1));
        /// <summary>
        /// These views take no lock on the table, while Java's Hashtable wraps keySet, values and
        /// entrySet so that they synchronize on the table itself. Iteration follows insertion order
        /// here rather than Java's bucket order.
        /// </summary>
        public virtual Set keySet() => new MapSetView(this, st.Iter, 0);
        public virtual Collection values() => new MapValuesView(this, st.Iter);
        public virtual Set entrySet() => new MapSetView(this, st.Iter, 2);
        [MI(MIO.Synchronized)] public override bool equals(object o) => MapUtil.equals(this, o);
        [MI(MIO.Synchronized)] public override int hashCode() => MapUtil.hashCode(this);
        [MI(MIO.Synchronized)] public override string toString() => MapUtil.toString(this);
    }
}
