// Stand-in for java.util.ArrayList/LinkedList/Vector/Stack (Java class library) over a .NET list, written for 002's calls.
using G = System.Collections.Generic;
using SRS = System.Runtime.Serialization;

namespace java.util
{
    [System.Serializable]
    public class ArrayList : AbstractList, RandomAccess, java.io.Serializable.__Interface
    {
        internal G.List<object> a;
        public ArrayList() { a = new G.List<object>(); }
        public ArrayList(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity); a = new G.List<object>(capacity); }
        public ArrayList(Collection c) { a = new G.List<object>(c.toArray()); }
        public override object get(int index) { Jh.checkIndex(index, a.Count); return a[index]; }
        public override object set(int index, object element) { Jh.checkIndex(index, a.Count); var o = a[index]; a[index] = element; return o; }
        public override void add(int index, object element) { if (index < 0 || index > a.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + a.Count); a.Insert(index, element); }
        public override bool add(object o) { a.Add(o); return true; }
        public override object remove(int index) { Jh.checkIndex(index, a.Count); var o = a[index]; a.RemoveAt(index); return o; }
        public override int size() => a.Count;
        public override void clear() => a.Clear();
        public override object[] toArray() => a.ToArray();
        public override bool addAll(Collection c) { var x = c.toArray(); a.AddRange(x); return x.Length > 0; }
        public virtual void ensureCapacity(int minCapacity) { if (a.Capacity < minCapacity) a.Capacity = minCapacity; }
    }

    [System.Serializable]
    public class Vector : AbstractList, RandomAccess, java.io.Serializable.__Interface
    {
        internal G.List<object> a;
        public Vector() { a = new G.List<object>(); }
        /// <summary>
        /// A negative capacity throws .NET's ArgumentOutOfRangeException from the List constructor,
        /// where Java's Vector throws IllegalArgumentException.
        /// </summary>
        public Vector(int capacity) { a = new G.List<object>(capacity); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override object get(int index) { Jh.checkIndex(index, a.Count); return a[index]; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override object set(int index, object element) { Jh.checkIndex(index, a.Count); var o = a[index]; a[index] = element; return o; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override void add(int index, object element) { if (index < 0 || index > a.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index); a.Insert(index, element); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override bool add(object o) { a.Add(o); return true; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override object remove(int index) { Jh.checkIndex(index, a.Count); var o = a[index]; a.RemoveAt(index); return o; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override int size() => a.Count;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override void clear() => a.Clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public override object[] toArray() => a.ToArray();
        public virtual object elementAt(int index) => get(index);
    }

    [System.Serializable]
    public class Stack : Vector
    {
        public Stack() { }
        public virtual object push(object o) { add(o); return o; }
        public virtual object pop() { lock (this) { var o = peek(); remove(size() - 1); return o; } }
        public virtual object peek() { lock (this) { if (size() == 0) throw new EmptyStackException(); return get(size() - 1); } }
    }

    [System.Serializable]
    public class LinkedList : AbstractSequentialList, Queue, java.io.Serializable.__Interface
    {
        /// <summary>
        /// The elements sit in a .NET List, so addFirst, removeFirst and poll shift every element
        /// in linear time. Java's LinkedList does these as constant-time node operations, and here
        /// index access is constant time instead.
        /// </summary>
        internal G.List<object> a;
        public LinkedList() { a = new G.List<object>(); }
        public override object get(int index) { Jh.checkIndex(index, a.Count); return a[index]; }
        public override object set(int index, object element) { Jh.checkIndex(index, a.Count); var o = a[index]; a[index] = element; return o; }
        public override void add(int index, object element) { if (index < 0 || index > a.Count) throw new java.lang.IndexOutOfBoundsException("Index: " + index); a.Insert(index, element); }
        public override bool add(object o) { a.Add(o); return true; }
        public override object remove(int index) { Jh.checkIndex(index, a.Count); var o = a[index]; a.RemoveAt(index); return o; }
        public override int size() => a.Count;
        public override void clear() => a.Clear();
        public override object[] toArray() => a.ToArray();
        public virtual object poll() { if (a.Count == 0) return null; var o = a[0]; a.RemoveAt(0); return o; }
        public virtual object getFirst() { if (a.Count == 0) throw new NoSuchElementException(); return a[0]; }
        public virtual object getLast() { if (a.Count == 0) throw new NoSuchElementException(); return a[a.Count - 1]; }
        public virtual object removeFirst() { var o = getFirst(); a.RemoveAt(0); return o; }
        public virtual object removeLast() { var o = getLast(); a.RemoveAt(a.Count - 1); return o; }
        public virtual void addFirst(object o) => a.Insert(0, o);
        public virtual void addLast(object o) => a.Add(o);
    }

    // Enumeration over an Iterator (Collections.enumeration, Hashtable.elements).
    internal sealed class IterEnum : java.lang.Object, Enumeration
    {
        readonly Iterator it; internal IterEnum(Iterator it) { this.it = it; }
        public bool hasMoreElements() => it.hasNext();
        public object nextElement() => it.next();
    }
}
