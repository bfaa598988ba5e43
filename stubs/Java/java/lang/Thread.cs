// Stand-in for java.lang.Thread and java.lang.ThreadGroup (Java class library), written for 002's calls: Java threads
// over .NET threads, with Java's interrupt flag (sleep, join and Object.wait end with InterruptedException; a
// synchronized block is never interrupted), uncaught exceptions printed, and the list of live threads.
using System.Collections.Generic;
using System.Threading;
using NThread = System.Threading.Thread;

namespace java.lang
{
    public class ThreadGroup : Object
    {
        readonly string name;

        internal static readonly ThreadGroup main = new ThreadGroup(null, "main", true);

        ThreadGroup(ThreadGroup parent, string name, bool root) { this.name = name; }
        public ThreadGroup(string name) : this(Thread.currentThread().getThreadGroup(), name) { }
        /// <summary>
        /// The parent is only checked for null and then dropped, where Java's group records it as
        /// its parent.
        /// </summary>
        public ThreadGroup(ThreadGroup parent, string name) { if (parent == null) throw new NullPointerException(); this.name = name; }

        public string getName() => name;
        public override string toString() => getClass().getName() + "[name=" + name + "]";
    }

    public class Thread : Object, Runnable
    {
        public const int NORM_PRIORITY = 5;

        static int counter;
        [global::System.ThreadStatic] static Thread current;
        static readonly HashSet<Thread> live = new HashSet<Thread>();

        readonly Runnable target;
        readonly ThreadGroup group;
        readonly object state = new object();
        readonly object sleeper = new object();
        readonly object joinLock = new object();
        volatile string name;
        bool daemon;
        /// <summary>
        /// Starts at 5 for every thread, where Java copies the creating thread's priority.
        /// </summary>
        int priority = NORM_PRIORITY;
        NThread native;
        bool started, finished, interruptFlag;
        object waitingOn;

        public Thread() : this(null, null, null) { }
        public Thread(Runnable target) : this(null, target, null) { }
        public Thread(string name) : this(null, null, name) { }
        public Thread(Runnable target, string name) : this(null, target, name) { }
        public Thread(ThreadGroup group, string name) : this(group, null, name) { }

        public Thread(ThreadGroup group, Runnable target, string name)
        {
            Thread parent = current;
            this.group = group ?? parent?.group ?? ThreadGroup.main;
            this.target = target;
            this.name = name ?? "Thread-" + (Interlocked.Increment(ref counter) - 1);
            daemon = parent != null && parent.daemon;
        }

        Thread(NThread native, string name)
        {
            this.native = native; this.name = name; group = ThreadGroup.main; started = true; daemon = native.IsBackground;
        }

        public static Thread currentThread()
        {
            var t = current;
            if (t == null)
            {
                var n = NThread.CurrentThread;
                t = current = new Thread(n, n.Name ?? (n.ManagedThreadId == 1 ? "main" : "Thread-" + (Interlocked.Increment(ref counter) - 1)));
                lock (live) live.Add(t);
            }
            return t;
        }

        public virtual void run() => target?.run();

        /// <summary>Copies the started threads that have not ended into the array; returns how many.</summary>
        public static int enumerate(Thread[] array)
        {
            // Counts every live thread in the process, where Java counts only the current thread's
            // group and its subgroups.
            Thread[] all;
            lock (live) { all = new Thread[live.Count]; live.CopyTo(all); }
            int n = global::System.Math.Min(all.Length, array.Length);
            global::System.Array.Copy(all, array, n);
            return n;
        }

        public void stop() { if (native != null && native != NThread.CurrentThread) native.Abort(); }

        public virtual void start()
        {
            lock (state)
            {
                if (started) throw new IllegalThreadStateException();
                started = true;
                native = new NThread(body) { IsBackground = daemon, Name = name };
            }
            lock (live) live.Add(this);
            native.Start();
        }

        void body()
        {
            current = this;
            try { run(); }
            catch (ThreadAbortException) { NThread.ResetAbort(); }
            catch (global::System.Exception e)
            {
                try { System.err.print("Exception in thread \"" + name + "\" "); Throwable.instancehelper_printStackTrace(e); }
                catch (global::System.Exception) { }
            }
            finally
            {
                lock (live) live.Remove(this);
                lock (joinLock) { finished = true; Monitor.PulseAll(joinLock); }
            }
        }

        internal static void waitOn(object monitor, long timeoutMillis)
        {
            var t = currentThread();
            lock (t.state)
            {
                if (t.interruptFlag) { t.interruptFlag = false; throw new InterruptedException(); }
                t.waitingOn = monitor;
            }
            try
            {
                if (timeoutMillis == 0) Monitor.Wait(monitor);
                else Monitor.Wait(monitor, global::System.TimeSpan.FromMilliseconds(global::System.Math.Min(timeoutMillis, int.MaxValue)));
            }
            finally { lock (t.state) t.waitingOn = null; }
            lock (t.state)
                if (t.interruptFlag) { t.interruptFlag = false; throw new InterruptedException(); }
        }

        public static void sleep(long millis)
        {
            if (millis < 0) throw new IllegalArgumentException("timeout value is negative");
            var t = currentThread();
            long end = System.currentTimeMillis() + millis;
            lock (t.sleeper)
            {
                long left;
                while ((left = end - System.currentTimeMillis()) > 0) waitOn(t.sleeper, left);
            }
            lock (t.state)
                if (t.interruptFlag) { t.interruptFlag = false; throw new InterruptedException(); }
        }

        public static void yield() => NThread.Yield();

        public virtual void interrupt()
        {
            object w;
            lock (state) { interruptFlag = true; w = waitingOn; }
            if (w != null) ThreadPool.QueueUserWorkItem(_ => { lock (w) Monitor.PulseAll(w); });
        }

        public static bool interrupted()
        {
            var t = currentThread();
            lock (t.state) { bool f = t.interruptFlag; t.interruptFlag = false; return f; }
        }

        public virtual bool isInterrupted() { lock (state) return interruptFlag; }

        public void join() => join(0);

        public void join(long millis)
        {
            if (millis < 0) throw new IllegalArgumentException("timeout value is negative");
            long end = System.currentTimeMillis() + millis;
            lock (joinLock)
            {
                while (started && !finished && native != null && native.IsAlive)
                {
                    if (millis == 0) waitOn(joinLock, 100);
                    else
                    {
                        long left = end - System.currentTimeMillis();
                        if (left <= 0) break;
                        waitOn(joinLock, global::System.Math.Min(left, 100));
                    }
                }
            }
        }

        public void setDaemon(bool on)
        {
            lock (state)
            {
                if (started && isAliveUnlocked()) throw new IllegalThreadStateException();
                daemon = on;
            }
        }

        bool isAliveUnlocked() => !finished && native != null && native.IsAlive;

        public string getName() => name;
        public void setName(string name) { this.name = name ?? throw new NullPointerException("name cannot be null"); }
        public ThreadGroup getThreadGroup() => finished ? null : group;

        /// <summary>
        /// Reads the group field, so a finished thread still shows its group here, where Java's
        /// toString shows an empty group once getThreadGroup returns null.
        /// </summary>
        public override string toString() => "Thread[" + name + "," + priority + "," + (group?.getName() ?? "") + "]";
    }
}
