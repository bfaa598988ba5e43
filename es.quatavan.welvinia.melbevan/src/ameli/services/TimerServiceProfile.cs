/*
 * Forwards each register, unregister and cancelTask call unchanged to the timer service given to
 * its constructor. getName returns the shared NAME value that the static constructor sets.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.services {
    [Implements(new String[] { "es.quatavan.welvinia.melbevan.ameli.ServiceProfile" })]
    public class TimerServiceProfile : java.lang.Object, ServiceProfile {
        //Name of service. It is useful to identify the service associated to this profile
        public static string NAME;
        private TimerService timerService;

        [LineNumberTable(37)]
        public virtual void register(TimerListener listener, string taskName, long delay) {
            timerService.register(listener, taskName, delay);
        }

        [LineNumberTable(14)]
        public TimerServiceProfile(TimerService timerService) {
            this.timerService = timerService;
        }

        public virtual string getName() {
            return NAME;
        }

        [LineNumberTable(54)]
        public virtual void register(TimerListener listener, string taskName, long delay, long period) {
            timerService.register(listener, taskName, delay, period);
        }


        [LineNumberTable(64)]
        public virtual void unregister(TimerListener listener) {
            timerService.unregister(listener);
        }


        [LineNumberTable(81)]
        public virtual bool cancelTask(TimerListener listener, string taskName) {
            return timerService.cancelTask(listener, taskName);
        }
        // Runs before the class is first used, so getName sees this value unless code reassigns
        // the public field.
        static TimerServiceProfile() {
            NAME = "Timer Service";
        }
    }
}
