/*
 * Gives each listener and task-name pair its own java.util.Timer, and with it its own thread.
 * Timers are kept in registeredTimers under a string made by concatenating the decimal hash code
 * of the listener with that of the task name. getTimer, cancelTask and unregister each rebuild
 * this key, so they must build it the same way. Cancelling a task also cancels and discards its
 * timer, and stop cancels every timer and drops both registries.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.services {
    public class TimerServiceMultipleThread : AbstractTimerService {
        // Timers.
        protected internal Map registeredTimers;

        [LineNumberTable(26)]
        private void initialize() {
            registeredTimers = Collections.synchronizedMap(new HashMap());
        }


        [LineNumberTable(16)]
        public TimerServiceMultipleThread() {
            initialize();
        }

        // Returns the registered registeredTimers.
        [LineNumberTable(48)]
        protected internal virtual Map getRegisteredTimers() {
            return registeredTimers;
        }

        // Restablece la informacion sobre Timers registrados
        [LineNumberTable(44)]
        protected internal virtual void resetRegisteredTimers() {
            // Replaces the timer map without cancelling the timers it held.
            registeredTimers = new HashMap();
        }

        // Obtiene la instancia Singleton del Timer especificado.
        [LineNumberTable(63)]
        public override java.util.Timer getTimer(TimerListener timerListener, string taskName) {
            java.util.Timer timer;
            // Example: a listener hash code of 42 and a task-name hash code of 7 give the key
            // "427"; the leading empty string only starts the text.
            var s = new java.lang.StringBuilder().append("").append(java.lang.Object.instancehelper_hashCode(timerListener)).append(java.lang.String.instancehelper_hashCode(taskName)).toString();
            // A new Timer starts its own non-daemon thread; later calls with the same key reuse
            // that timer.
            if (!registeredTimers.containsKey(s)) {
                timer = new java.util.Timer();
                registeredTimers.put(s, timer);
            }
            timer = (java.util.Timer) registeredTimers.get(s);
            return timer;
        }


        [LineNumberTable(90)]
        public override void unregister(TimerListener listener) {
            // Holding the registry object while walking the listener's task names lets each name's
            // timer key be rebuilt and its timer cancelled.
            lock (listenersTasks) {
                var hashmap = (HashMap) listenersTasks.getMap().get(listener);
                if (hashmap != null) {
                    var set = hashmap.keySet();
                    var iterator = set.iterator();
                    // Listener part of the key, to which each task name's hash code is appended
                    // below.
                    var s = new java.lang.StringBuilder().append("").append(java.lang.Object.instancehelper_hashCode(listener)).toString();
                    while (true) {
                        if (!iterator.hasNext()) {
                            break;
                        }
                        var s1 = (string) iterator.next();
                        var s2 = new java.lang.StringBuilder().append(s).append(java.lang.String.instancehelper_hashCode(s1)).toString();
                        var timer = (java.util.Timer) registeredTimers.get(s2);
                        if (timer != null) {
                            timer.cancel();
                        }
                        // The key is removed whether or not a timer was found for it.
                        registeredTimers.remove(s2);
                    }
                }
                listenersTasks.getMap().remove(listener);
            }
        }


        [LineNumberTable(108)]
        public override bool cancelTask(TimerListener listener, string taskName) {
            // The base call cancels the task and removes its record; the timer is then cancelled
            // too, since it served only this pair.
            var cancelled = base.cancelTask(listener, taskName) ? true : false;
            var s = new java.lang.StringBuilder().append("").append(java.lang.Object.instancehelper_hashCode(listener)).append(java.lang.String.instancehelper_hashCode(taskName)).toString();
            var timer = (java.util.Timer) registeredTimers.get(s);
            if (timer != null) {
                timer.cancel();
                registeredTimers.remove(s);
            }
            return cancelled;
        }

        // Stops all the tasks execution
        [LineNumberTable(70)]
        public override void stop() {
            // Both registries end up null, but registeredTimers is set to null only when it held
            // at least one timer.
            lock (listenersTasks) {
                listenersTasks = null;
            }
            lock (registeredTimers) {
                if (registeredTimers != null && !registeredTimers.isEmpty()) {
                    var iterator = registeredTimers.values().iterator();
                    while (true) {
                        if (!iterator.hasNext()) {
                            break;
                        }
                        var timer = (java.util.Timer) iterator.next();
                        // Timer.cancel discards the timer's scheduled tasks and lets its thread
                        // end after any task currently running.
                        timer.cancel();
                    }
                    registeredTimers = null;
                }
            }
        }
    }
}
