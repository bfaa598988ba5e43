/*
 * Schedules every task of every listener on one shared java.util.Timer, so all tasks run one after
 * another on its single thread.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.services {
    public class TimerServiceSingleThread : AbstractTimerService {
        private Timer timer;

        [LineNumberTable(20)]
        private void initialize() {
            timer = new Timer();
        }


        [LineNumberTable(10)]
        public TimerServiceSingleThread() {
            initialize();
        }


        /// <summary>
        /// Both arguments are ignored because one timer serves every listener and task name.
        /// </summary>
        public override Timer getTimer(TimerListener timerListener, string taskName) {
            return timer;
        }


        /// <summary>
        /// Cancels the listener's tasks before dropping its record; the shared timer keeps running
        /// for other listeners.
        /// </summary>
        [LineNumberTable(47)]
        public override void unregister(TimerListener listener) {
            cancelTasks(listener);
            listenersTasks.getMap().remove(listener);
        }

        /// <summary>
        /// Cancelling the shared timer ends scheduling for all listeners; timer is set to null, so
        /// a second stop leaves it alone.
        /// </summary>
        [LineNumberTable(57)]
        public override void stop() {
            listenersTasks = null;
            if (timer != null) {
                timer.cancel();
                timer = null;
            }
        }
    }
}
