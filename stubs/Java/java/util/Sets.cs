// Stand-in for java.util.HashSet/LinkedHashSet/TreeSet (Java class library), written for 002's calls.
using SRS = System.Runtime.Serialization;

namespace java.util
{
    [System.Serializable]
    public class HashSet : AbstractSet, java.io.Serializable.__Interface
    {
        internal HashStore st = new HashStore(JEq.I);
        public HashSet() { }
        public HashSet(int initialCapacity) { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal initial capacity: " + initialCapacity); }
        public HashSet(Collection c) { addAll(c); }
        public override Iterator iterator() => st.Iter(0);
        public override int size() => st.Count;
        public override bool contains(object o) => st.Find(o) != null;
        public override bool add(object o) => st.Add(o, null, out _);
        public override bool remove(object o) => st.Remove(o) != null;
        public override void clear() => st.Clear();
        public override object[] toArray() => st.Keys();
    }

    [System.Serializable]
    public class LinkedHashSet : HashSet
    {
        /// <summary>
        /// Only the copying constructor exists; Java's LinkedHashSet also has no-argument and
        /// capacity constructors.
        /// </summary>
        public LinkedHashSet(Collection c) : base(c) { }
    }

    [System.Serializable]
    public class TreeSet : AbstractSet, SortedSet, java.io.Serializable.__Interface
    {
        internal TreeMap m;
        public TreeSet() { m = new TreeMap(); }
        public TreeSet(Collection c) : this() { addAll(c); }
        public override Iterator iterator() => m.keySet().iterator();
        public override int size() => m.size();
        public override bool contains(object o) => m.containsKey(o);
        public override bool add(object o) { if (m.containsKey(o)) return false; m.put(o, o); return true; }
        public override bool remove(object o) { if (!m.containsKey(o)) return false; m.remove(o); return true; }
        public override void clear() => m.clear();
        public override object[] toArray() => m.ks.ToArray();
    }
}
