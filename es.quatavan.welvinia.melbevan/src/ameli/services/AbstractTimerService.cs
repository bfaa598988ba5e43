/*
 * Runs named tasks for TimerListener objects on java.util.Timer instances. register wraps a
 * listener and task name in an AbstractTimerServiceTask, records it in ListenersTasks under
 * listener and then name, and schedules it on whatever Timer the subclass returns from getTimer.
 * When that timer fires, the task calls the listener's performTask with its name. cancelTask and
 * cancelTasks find tasks through the same two-level registry. The constructor and start both
 * rebuild the registry and the profile, so start forgets the records of tasks registered before
 * it.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.services {
    [Implements(new String[] { "es.quatavan.welvinia.melbevan.ameli.services.TimerService" })]
    public abstract class AbstractTimerService : java.lang.Object, TimerService, EInstitutionService, Service, PlatformService, FederationService {
        // The profile that could be obtained from this service.
        protected internal TimerServiceProfile profile;

        // Pairs of timerLister and a listeners tasks.
        protected internal ListenersTasks listenersTasks;

        // Subclasses decide how timers are shared: both register overloads schedule the task on
        // the Timer returned here for that listener and name.
        public abstract java.util.Timer getTimer(TimerListener timerListener, string taskName);

        public abstract void stop();

        public abstract void unregister(TimerListener listener);

        // Builds an empty task registry and a profile that forwards calls to this service; both
        // the constructor and start call it.
        [LineNumberTable(31)]
        private void initiliaze() {
            listenersTasks = new ListenersTasks(this);
            profile = new TimerServiceProfile(this);
        }


        [LineNumberTable(20)]
        protected internal AbstractTimerService() {
            initiliaze();
        }

        // Returns the listener tasks.
        [LineNumberTable(41)]
        protected internal virtual ListenersTasks getListenersTasks() {
            return listenersTasks;
        }


        // Drops every task record without cancelling the tasks, so tasks already scheduled keep
        // running on their timers.
        [LineNumberTable(51)]
        protected internal virtual void refreshListenersTasks() {
            listenersTasks = new ListenersTasks(this);
        }


        // The setUp overloads ignore their profile argument and change no state.
        [LineNumberTable(68)]
        public virtual void setUp(ServiceProfile profile) {
        }


        [LineNumberTable(72)]
        public virtual void setUp(EInstitutionProfile profile) {
        }


        [LineNumberTable(76)]
        public virtual void setUp(PlatformProfile profile) {
        }


        [LineNumberTable(80)]
        public virtual void setUp(FederationProfile profile) {
        }


        // Clears only the profile; the task registry and timers stay as they are, and start builds
        // a new profile.
        [LineNumberTable(84)]
        public virtual void reset() {
            profile = null;
        }


        // Re-running initialisation replaces any earlier task records with an empty registry
        // before the fresh profile is returned.
        [LineNumberTable(99)]
        public virtual ServiceProfile start() {
            initiliaze();
            return profile;
        }

        // Register the listener corresponding to the given task name to start task after the given delay ( in milliseconds).
        [LineNumberTable(125)]
        public virtual void register(TimerListener listener, string taskName, long delay) {
            // The task is recorded before it is scheduled; an earlier task with the same listener
            // and name loses its record but is not cancelled.
            var task = new AbstractTimerServiceTask(this, listener, taskName);
            listenersTasks.put(listener, task);
            var timer = getTimer(listener, taskName);
            // Runs once after delay milliseconds; java.util.Timer.schedule throws for a negative
            // delay, for a task that is already scheduled or cancelled, or for a cancelled timer.
            timer.schedule(task, delay);
        }

        // Register the listener corresponding to the given task name to start task initially after the given delay ( in milliseconds) and after that the task is repeated with a given period.
        [LineNumberTable(160)]
        public virtual void register(TimerListener listener, string taskName, long delay, long period) {
            var task = new AbstractTimerServiceTask(this, listener, taskName);
            listenersTasks.put(listener, task);
            var timer = getTimer(listener, taskName);
            // Fixed-delay repetition: after the first run at delay milliseconds, each run is
            // spaced period milliseconds after the actual start of the previous one, and period
            // must be positive.
            timer.schedule(task, delay, period);
        }


        // Returns true only when TimerTask.cancel reports that it prevented a future run; the
        // record is removed even if cancel returns false, and an unknown listener or name gives
        // false.
        [LineNumberTable(112)]
        public virtual bool cancelTask(TimerListener listener, string taskName) {
            var cancelled = false;
            var task = listenersTasks.getTask(listener, taskName);
            if (task != null) {
                cancelled = task.cancel();
                listenersTasks.removeTask(listener, taskName);
            }
            return cancelled;
        }


        // Cancels every task of the listener but leaves their records in the registry; the result
        // is true if at least one cancel call reported success.
        [LineNumberTable(135)]
        protected internal virtual bool cancelTasks(TimerListener listener) {
            var anyCancelled = false;
            var map = (HashMap) listenersTasks.getMap().get(listener);
            if (map != null) {
                lock (map) {
                    var iterator = map.values().iterator();
                    while (true) {
                        if (!iterator.hasNext()) {
                            break;
                        }
                        var task = (AbstractTimerServiceTask) iterator.next();
                        var taskCancelled = task.cancel();
                        // cancel is called before the result is combined, so every task is
                        // cancelled even after one has already returned true.
                        anyCancelled = anyCancelled ? true : taskCancelled;
                    }
                }
            }
            return anyCancelled;
        }

        [InnerClass(null, Modifiers.Public)]
        [SourceFile("AbstractTimerService.java")]
        public class AbstractTimerServiceTask : java.util.TimerTask {
            private TimerListener listener;
            private string taskName;

            [LineNumberTable(191)]
            public AbstractTimerServiceTask(AbstractTimerService timerService, TimerListener listener, string taskName) {
                this.listener = listener;
                this.taskName = taskName;
            }

            [LineNumberTable(210)]
            public override void run() {
                // Runs on the Timer's own thread, so a slow performTask delays other tasks on that
                // same Timer, and an exception thrown here ends that Timer's thread.
                listener.performTask(taskName);
            }


            public virtual string getTaskName() {
                return taskName;
            }
        }

        // Two-level registry: the outer map, wrapped by Collections.synchronizedMap, maps a
        // listener to a plain HashMap from task name to task, so a listener holds at most one task
        // per name.
        [InnerClass(null, Modifiers.Public)]
        [SourceFile("AbstractTimerService.java")]
        public class ListenersTasks : java.lang.Object {
            private Map map;

            [LineNumberTable(229)]
            public ListenersTasks(AbstractTimerService enclosingInstance) {
                map = Collections.synchronizedMap(new HashMap());
            }
            [LineNumberTable(249)]
            public virtual void put(TimerListener listener, AbstractTimerServiceTask task) {
                // Creates the inner map on a listener's first task; a later put with the same task
                // name overwrites the earlier entry.
                if (!map.containsKey(listener)) {
                    map.put(listener, new HashMap());
                }
                ((HashMap) map.get(listener)).put(task.getTaskName(), task);
            }

            [LineNumberTable(160)]
            public virtual AbstractTimerServiceTask getTask(TimerListener listener, string taskName) {
                AbstractTimerServiceTask task = null;
                var map = (HashMap) this.map.get(listener);
                if (map != null) {
                    task = (AbstractTimerServiceTask) map.get(taskName);
                }
                return task;
            }

            /// <summary>
            /// Leaves the listener's inner map in place even when it becomes empty.
            /// </summary>
            [LineNumberTable(19)]
            public virtual void removeTask(TimerListener listener, string taskName) {
                if (map.containsKey(listener)) {
                    ((HashMap) map.get(listener)).remove(taskName);
                }
            }

            [LineNumberTable(8)]
            public virtual void removeTask(TimerListener listener, AbstractTimerServiceTask task) {
                removeTask(listener, task.getTaskName());
            }

            /// <summary>
            /// Returns the live outer map; unregister implementations remove listeners from it
            /// directly.
            /// </summary>
            public virtual Map getMap() {
                return map;
            }
        }
    }
}
