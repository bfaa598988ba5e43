// Stand-in for java.util.AbstractCollection/AbstractList/AbstractSequentialList/AbstractSet/AbstractQueue (Java class library), written for 002's calls.
using System.Text;

namespace java.util
{
    [System.Serializable]
    public abstract class AbstractCollection : java.lang.Object, Collection
    {
        protected AbstractCollection() { }
        public abstract Iterator iterator();
        public abstract int size();
        public virtual bool isEmpty() => size() == 0;
        public virtual bool contains(object o) { for (var it = iterator(); it.hasNext();) if (Jh.eq(o, it.next())) return true; return false; }
        public virtual object[] toArray() { var r = new object[size()]; int i = 0; for (var it = iterator(); it.hasNext();) r[i++] = it.next(); return r; }
        public virtual object[] toArray(object[] a)
        {
            var all = toArray();
            if (a.Length < all.Length) a = (object[])System.Array.CreateInstance(a.GetType().GetElementType(), all.Length);
            System.Array.Copy(all, a, all.Length);
            if (a.Length > all.Length) a[all.Length] = null;
            return a;
        }
        public virtual bool add(object o) { throw new java.lang.UnsupportedOperationException(); }
        public virtual bool remove(object o)
        {
            for (var it = iterator(); it.hasNext();) if (Jh.eq(o, it.next())) { it.remove(); return true; }
            return false;
        }
        public virtual bool containsAll(Collection c) { for (var it = c.iterator(); it.hasNext();) if (!contains(it.next())) return false; return true; }
        public virtual bool addAll(Collection c) { bool m = false; foreach (var o in c.toArray()) m |= add(o); return m; }
        public virtual bool removeAll(Collection c) { bool m = false; for (var it = iterator(); it.hasNext();) if (c.contains(it.next())) { it.remove(); m = true; } return m; }
        public virtual void clear() { for (var it = iterator(); it.hasNext();) { it.next(); it.remove(); } }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => new IterEnumerator(this);
        public override string toString()
        {
            var sb = new StringBuilder("["); bool first = true;
            for (var it = iterator(); it.hasNext();) { var e = it.next(); if (!first) sb.Append(", "); first = false; sb.Append(ReferenceEquals(e, this) ? "(this Collection)" : Jh.str(e)); }
            return sb.Append(']').ToString();
        }
    }

    [System.Serializable]
    public abstract class AbstractList : AbstractCollection, List
    {
        protected AbstractList() { }
        public abstract object get(int index);
        public virtual object set(int index, object element) { throw new java.lang.UnsupportedOperationException(); }
        public virtual void add(int index, object element) { throw new java.lang.UnsupportedOperationException(); }
        public virtual object remove(int index) { throw new java.lang.UnsupportedOperationException(); }
        public override bool add(object o) { add(size(), o); return true; }
        public virtual int indexOf(object o) { int n = size(); for (int i = 0; i < n; i++) if (Jh.eq(o, get(i))) return i; return -1; }
        public virtual int lastIndexOf(object o) { for (int i = size() - 1; i >= 0; i--) if (Jh.eq(o, get(i))) return i; return -1; }
        public override bool contains(object o) => indexOf(o) >= 0;
        public override void clear() { for (int i = size() - 1; i >= 0; i--) remove(i); }
        public override Iterator iterator() => new ListItr(this, 0);
        public virtual ListIterator listIterator() => new ListItr(this, 0);
        public virtual ListIterator listIterator(int index) { if (index < 0 || index > size()) throw new java.lang.IndexOutOfBoundsException("Index: " + index); return new ListItr(this, index); }
        public override bool equals(object o)
        {
            if (ReferenceEquals(o, this)) return true;
            if (!(o is List l) || l.size() != size()) return false;
            for (int i = 0, n = size(); i < n; i++) if (!Jh.eq(get(i), l.get(i))) return false;
            return true;
        }
        public override int hashCode() { int h = 1; for (int i = 0, n = size(); i < n; i++) h = unchecked(31 * h + Jh.hash(get(i))); return h; }
        object System.Collections.IList.this[int index] { get => get(index); set => set(index, value); }
        int System.Collections.ICollection.Count => size();
        bool System.Collections.IList.IsReadOnly => false;
        bool System.Collections.IList.IsFixedSize => false;
        object System.Collections.ICollection.SyncRoot => this;
        bool System.Collections.ICollection.IsSynchronized => false;
        int System.Collections.IList.Add(object o) => NetList.Add(this, o);
        bool System.Collections.IList.Contains(object o) => contains(o);
        int System.Collections.IList.IndexOf(object o) => indexOf(o);
        void System.Collections.IList.Insert(int i, object o) => add(i, o);
        void System.Collections.IList.Remove(object o) => remove(o);
        void System.Collections.IList.RemoveAt(int i) => remove(i);
        void System.Collections.IList.Clear() => clear();
        void System.Collections.ICollection.CopyTo(System.Array a, int i) => NetList.CopyTo(this, a, i);
    }

    // List iterator over any List by index (remove/add/set write through).
    [System.Serializable]
    internal sealed class ListItr : java.lang.Object, ListIterator
    {
        /// <summary>
        /// No modification count is kept or checked, so changes made to the list other than through
        /// this iterator throw no ConcurrentModificationException, unlike Java's AbstractList
        /// iterators.
        /// </summary>
        readonly List l; int cursor, last = -1;
        internal ListItr(List l, int start) { this.l = l; cursor = start; }
        public bool hasNext() => cursor < l.size();
        public object next() { if (cursor >= l.size()) throw new NoSuchElementException(); last = cursor; return l.get(cursor++); }
        public bool hasPrevious() => cursor > 0;
        public object previous() { if (cursor <= 0) throw new NoSuchElementException(); last = --cursor; return l.get(cursor); }
        public int nextIndex() => cursor;
        public void remove() { if (last < 0) throw new java.lang.IllegalStateException(); l.remove(last); if (last < cursor) cursor--; last = -1; }
        public void set(object o) { if (last < 0) throw new java.lang.IllegalStateException(); l.set(last, o); }
        public void add(object o) { l.add(cursor++, o); last = -1; }
    }

    /// <summary>
    /// Java builds get, set, add and remove here on an abstract listIterator(int); this stub adds
    /// nothing, so subclasses still implement get and iteration goes by index.
    /// </summary>
    [System.Serializable]
    public abstract class AbstractSequentialList : AbstractList
    {
        protected AbstractSequentialList() { }
    }

    [System.Serializable]
    public abstract class AbstractSet : AbstractCollection, Set
    {
        protected AbstractSet() { }
        public override bool equals(object o)
        {
            if (ReferenceEquals(o, this)) return true;
            return o is Set s && s.size() == size() && containsAll(s);
        }
        public override int hashCode() { int h = 0; for (var it = iterator(); it.hasNext();) h = unchecked(h + Jh.hash(it.next())); return h; }
        public override bool removeAll(Collection c)
        {
            bool m = false;
            if (size() > c.size()) { foreach (var o in c.toArray()) m |= remove(o); return m; }
            return base.removeAll(c);
        }
    }

    [System.Serializable]
    public abstract class AbstractQueue : AbstractCollection, Queue
    {
        protected AbstractQueue() { }
        public abstract bool offer(object o);
        public abstract object poll();
        public override bool add(object o) { if (offer(o)) return true; throw new java.lang.IllegalStateException("Queue full"); }
        public override void clear() { while (poll() != null) { } }
        public override bool addAll(Collection c)
        {
            if (ReferenceEquals(c, this)) throw new java.lang.IllegalArgumentException();
            return base.addAll(c);
        }
    }
}
