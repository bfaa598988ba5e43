// Stand-in for java.util.Timer/TimerTask (Java class library): one background thread per timer runs its tasks in time order, written for 002's calls.
using G = System.Collections.Generic;

namespace java.util
{
    public abstract class TimerTask : java.lang.Object, java.lang.Runnable
    {
        internal const int VIRGIN = 0, SCHEDULED = 1, EXECUTED = 2, CANCELLED = 3;
        internal readonly object @lock = new object();
        internal int state = VIRGIN;
        internal long nextExecutionTime, period;   // period: delay between runs, 0 one-shot
        protected TimerTask() { }
        public abstract void run();
        public virtual bool cancel() { lock (@lock) { bool r = state == SCHEDULED; state = CANCELLED; return r; } }
    }

    public class Timer : java.lang.Object
    {
        static int serial;
        readonly G.List<TimerTask> queue = new G.List<TimerTask>();
        bool newTasksMayBeScheduled = true;
        readonly System.Threading.Thread thread;

        /// <summary>
        /// Names start at Timer-1 here, since the counter is incremented before use; Java's first
        /// unnamed timer is Timer-0.
        /// </summary>
        public Timer() : this("Timer-" + System.Threading.Interlocked.Increment(ref serial), false) { }
        public Timer(bool isDaemon) : this("Timer-" + System.Threading.Interlocked.Increment(ref serial), isDaemon) { }
        public Timer(string name, bool isDaemon)
        {
            thread = new System.Threading.Thread(mainLoop) { Name = name, IsBackground = isDaemon };
            thread.Start();
        }

        public virtual void schedule(TimerTask task, long delay) { if (delay < 0) throw new java.lang.IllegalArgumentException("Negative delay."); sched(task, now() + delay, 0); }
        public virtual void schedule(TimerTask task, long delay, long period)
        {
            if (delay < 0) throw new java.lang.IllegalArgumentException("Negative delay.");
            if (period <= 0) throw new java.lang.IllegalArgumentException("Non-positive period.");
            sched(task, now() + delay, period);
        }
        public virtual void cancel() { lock (queue) { newTasksMayBeScheduled = false; queue.Clear(); System.Threading.Monitor.PulseAll(queue); } }

        static long now() => java.lang.System.currentTimeMillis();
        void sched(TimerTask task, long time, long period)
        {
            if (time < 0) throw new java.lang.IllegalArgumentException("Illegal execution time.");
            lock (queue)
            {
                if (!newTasksMayBeScheduled) throw new java.lang.IllegalStateException("Timer already cancelled.");
                lock (task.@lock)
                {
                    if (task.state != TimerTask.VIRGIN) throw new java.lang.IllegalStateException("Task already scheduled or cancelled");
                    task.nextExecutionTime = time; task.period = period; task.state = TimerTask.SCHEDULED;
                }
                queue.Add(task);
                System.Threading.Monitor.PulseAll(queue);
            }
        }
        void mainLoop()
        {
            try
            {
                while (true)
                {
                    TimerTask task; bool fire;
                    lock (queue)
                    {
                        while (queue.Count == 0 && newTasksMayBeScheduled) System.Threading.Monitor.Wait(queue);
                        if (queue.Count == 0) break;
                        task = queue[0];
                        foreach (var t in queue) if (t.nextExecutionTime < task.nextExecutionTime) task = t;
                        long current, exec;
                        lock (task.@lock)
                        {
                            if (task.state == TimerTask.CANCELLED) { queue.Remove(task); continue; }
                            current = now(); exec = task.nextExecutionTime;
                            fire = exec <= current;
                            if (fire)
                            {
                                if (task.period == 0) { queue.Remove(task); task.state = TimerTask.EXECUTED; }
                                else task.nextExecutionTime = current + task.period;
                            }
                        }
                        if (!fire) System.Threading.Monitor.Wait(queue, System.TimeSpan.FromMilliseconds(System.Math.Min(exec - current, int.MaxValue)));
                    }
                    if (fire) task.run();
                }
            }
            catch (System.Exception e)
            {
                // A task that throws ends the timer, as in Java; the failure is reported on stderr.
                lock (queue) { newTasksMayBeScheduled = false; queue.Clear(); }
                // Only the exception's text is printed, where an uncaught Java exception would be
                // reported with a full stack trace.
                System.Console.Error.WriteLine("Exception in thread \"" + thread.Name + "\" " + java.lang.Throwable.instancehelper_toString(e));
            }
        }
    }
}
