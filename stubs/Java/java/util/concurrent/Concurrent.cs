// Stand-in for java.util.concurrent (BlockingQueue, ArrayBlockingQueue, ConcurrentHashMap, ConcurrentMap, Executor, ExecutorService, Executors, ThreadFactory) of the Java class library, written for 002's calls.
using G = System.Collections.Generic;
using SRS = System.Runtime.Serialization;

namespace java.util.concurrent
{
    public interface BlockingQueue : Queue { void put(object o); object take(); }
    /// <summary>
    /// Declares none of Java's ConcurrentMap operations, such as putIfAbsent or replace.
    /// </summary>
    public interface ConcurrentMap : Map { }
    public interface Executor { void execute(java.lang.Runnable command); }
    /// <summary>
    /// Only shutdownNow of Java's ExecutorService is declared; submit, shutdown and
    /// awaitTermination are not.
    /// </summary>
    public interface ExecutorService : Executor { java.util.List shutdownNow(); }
    public class RejectedExecutionException : java.lang.RuntimeException { public RejectedExecutionException() { } }
    public interface ThreadFactory { java.lang.Thread newThread(java.lang.Runnable r); }

    // Bounded FIFO queue; blocking operations wait on the queue's monitor (interruptible like Java's).
    [System.Serializable]
    public class ArrayBlockingQueue : AbstractQueue, BlockingQueue, java.io.Serializable.__Interface
    {
        readonly G.LinkedList<object> q = new G.LinkedList<object>(); readonly int capacity;
        public ArrayBlockingQueue(int capacity) : this(capacity, false) { }
        /// <summary>
        /// fair is ignored: waiting threads wake in no set order, whereas Java's fair mode serves
        /// them first come, first served.
        /// </summary>
        public ArrayBlockingQueue(int capacity, bool fair) { if (capacity <= 0) throw new java.lang.IllegalArgumentException(); this.capacity = capacity; }
        static object nn(object o) => o ?? throw new java.lang.NullPointerException();
        public override bool offer(object o) { nn(o); lock (q) { if (q.Count >= capacity) return false; q.AddLast(o); java.lang.Object.instancehelper_notifyAll(q); return true; } }
        public virtual void put(object o)
        {
            nn(o);
            lock (q) { while (q.Count >= capacity) java.lang.Object.instancehelper_wait(q); q.AddLast(o); java.lang.Object.instancehelper_notifyAll(q); }
        }
        public virtual object take()
        {
            lock (q) { while (q.Count == 0) java.lang.Object.instancehelper_wait(q); var o = q.First.Value; q.RemoveFirst(); java.lang.Object.instancehelper_notifyAll(q); return o; }
        }
        public override object poll() { lock (q) { if (q.Count == 0) return null; var o = q.First.Value; q.RemoveFirst(); java.lang.Object.instancehelper_notifyAll(q); return o; } }
        public override int size() { lock (q) return q.Count; }
        public override object[] toArray() { lock (q) { var a = new object[q.Count]; q.CopyTo(a, 0); return a; } }
        public override bool remove(object o)
        {
            lock (q) { for (var n = q.First; n != null; n = n.Next) if (Jh.eq(o, n.Value)) { q.Remove(n); java.lang.Object.instancehelper_notifyAll(q); return true; } return false; }
        }
        public override void clear() { lock (q) { q.Clear(); java.lang.Object.instancehelper_notifyAll(q); } }
        // Weakly consistent: iterates a snapshot; remove() takes that element out of the queue.
        public override Iterator iterator() => new SnapIter(this, toArray());
        sealed class SnapIter : java.lang.Object, Iterator
        {
            readonly ArrayBlockingQueue o; readonly object[] a; int i = 0, last = -1;
            internal SnapIter(ArrayBlockingQueue o, object[] a) { this.o = o; this.a = a; }
            public bool hasNext() => i < a.Length;
            public object next() { if (i >= a.Length) throw new NoSuchElementException(); last = i; return a[i++]; }
            public void remove()
            {
                if (last < 0) throw new java.lang.IllegalStateException();
                lock (o.q) for (var n = o.q.First; n != null; n = n.Next) if (ReferenceEquals(n.Value, a[last])) { o.q.Remove(n); break; }
                last = -1;
            }
        }
    }

    [System.Serializable]
    public class ConcurrentHashMap : AbstractMap, ConcurrentMap, java.io.Serializable.__Interface
    {
        public ConcurrentHashMap() { st = new HashStore(JEq.I); }
        static object nn(object o) => o ?? throw new java.lang.NullPointerException();
        public override object get(object key) => base.get(nn(key));
        public override bool containsKey(object key) => base.containsKey(nn(key));
        public override object put(object key, object value) => base.put(nn(key), nn(value));
        public override object remove(object key) => base.remove(nn(key));
    }

    public class Executors : java.lang.Object
    {
        public static ExecutorService newFixedThreadPool(int nThreads) => newFixedThreadPool(nThreads, null);
        public static ExecutorService newFixedThreadPool(int nThreads, ThreadFactory threadFactory)
        {
            if (nThreads <= 0) throw new java.lang.IllegalArgumentException();
            return new ThreadPoolExecutor(nThreads, threadFactory);
        }
        internal sealed class DefaultFactory : java.lang.Object, ThreadFactory
        {
            static int pools; readonly int pool = System.Threading.Interlocked.Increment(ref pools); int n;
            public java.lang.Thread newThread(java.lang.Runnable r) => new java.lang.Thread(r, "pool-" + pool + "-thread-" + System.Threading.Interlocked.Increment(ref n));
        }
    }

    public class ThreadPoolExecutor : java.lang.Object, ExecutorService
    {
        readonly int max; readonly ThreadFactory factory;
        readonly G.Queue<java.lang.Runnable> q = new G.Queue<java.lang.Runnable>();
        readonly G.List<java.lang.Thread> workers = new G.List<java.lang.Thread>();
        int idle; bool shut;
        internal ThreadPoolExecutor(int max, ThreadFactory factory)
        {
            this.max = max; this.factory = factory ?? new Executors.DefaultFactory();
        }
        public virtual void execute(java.lang.Runnable command)
        {
            if (command == null) throw new java.lang.NullPointerException();
            lock (q)
            {
                if (shut) throw new RejectedExecutionException();
                q.Enqueue(command);
                // A new worker starts only while fewer threads wait than tasks are queued; Java's
                // fixed pool starts a new thread for each task until nThreads exist, idle ones or
                // not.
                if (idle < q.Count && workers.Count < max)
                {
                    var t = factory.newThread(new Worker(this));
                    workers.Add(t); t.start();
                }
                else java.lang.Object.instancehelper_notifyAll(q);
            }
        }
        // Queued tasks are handed back unrun, the workers are interrupted and end, and later tasks are refused.
        public virtual java.util.List shutdownNow()
        {
            lock (q)
            {
                shut = true;
                var pending = new java.util.ArrayList();
                while (q.Count > 0) pending.add(q.Dequeue());
                foreach (var w in workers) w.interrupt();
                java.lang.Object.instancehelper_notifyAll(q);
                return pending;
            }
        }
        sealed class Worker : java.lang.Object, java.lang.Runnable
        {
            readonly ThreadPoolExecutor p; internal Worker(ThreadPoolExecutor p) { this.p = p; }
            public void run() => p.work();
        }
        void work()
        {
            var self = java.lang.Thread.currentThread();
            try
            {
                while (true)
                {
                    java.lang.Runnable r;
                    lock (q)
                    {
                        idle++;
                        try
                        {
                            while (q.Count == 0 && !shut) java.lang.Object.instancehelper_wait(q, 0);
                        }
                        catch (java.lang.InterruptedException) { continue; }
                        finally { idle--; }
                        if (shut) return;
                        r = q.Dequeue();
                    }
                    java.lang.Thread.interrupted();
                    r.run();
                }
            }
            finally
            {
                lock (q)
                {
                    workers.Remove(self);
                    // A task that threw ends its worker (as in Java); a replacement takes the queued tasks.
                    if (!shut && q.Count > idle) { var t = factory.newThread(new Worker(this)); workers.Add(t); t.start(); }
                    java.lang.Object.instancehelper_notifyAll(q);
                }
            }
        }
    }
}
