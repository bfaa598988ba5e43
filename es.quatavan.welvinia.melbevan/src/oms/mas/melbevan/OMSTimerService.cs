using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.services;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using IKVM.Attributes;
using java.lang;
using java.util;
namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
    /// <summary>
    /// This class represents a timer service for OMS mas.
    /// </summary>
    [SourceFile("OMSTimerService.java"), Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.services.TimerService"
        , "es.quatavan.welvinia.melbevan.oms.mas.melbevan.Stepable" })]
    public class OMSTimerService : Object, TimerService, EInstitutionService, Service, PlatformService, FederationService, Stepable
    {
        /// <summary>
        /// Create a new OMSTimerService.
        /// </summary>
        /// <param name="ameliMASInterface">
        /// The AmeliMasInterface that controals the MAS.
        /// </param>
        [LineNumberTable(new byte[] { 36, 136, 103, 139 })]
        public OMSTimerService(AmeliMASInterface ameliMASInterface)
        {
            //
            // LOCALS
            //
            // this timer service
            // the AmeliMasInterface
            this.ameliMASInterface = ameliMASInterface;
            // The subscriber list is not synchronized. Registration, cancellation and step are
            // assumed to run on the same thread.
            this.subscribers = new ArrayList();
        }

        /// <summary>
        /// Create a new AmeliTimerService default.
        /// </summary>
        [LineNumberTable(new byte[] { 26, 136, 103, 139 })]
        public OMSTimerService()
        {
            //
            // LOCALS
            //
            // this timer service
            this.ameliMASInterface = null;
            // Without an interface this service only counts its own steps. The field is stored and
            // never read in the code here.
            this.subscribers = new ArrayList();
        }

        /// <summary>
        /// Registers a listener to get a task in the future with delay temporal
        /// units.
        /// </summary>
        /// <param name="listener"> The listener that is registered. </param>
        /// <param name="taskName"> The task name to do with this registration. </param>
        /// <param name="delay"> Delay = time - current time.</param>
        /// <exception cref="IllegalArgumentException">
        /// IllegalArgumentException
        /// When the parameters are not valid.
        /// </exception>
        [LineNumberTable(new byte[] { 61, 107, 139, 118 })]
        public virtual void register(TimerListener listener, string taskName, long delay
            )
        {
            //
            // LOCALS
            //
            // this timer service
            // the listener
            // the task name
            // Delay = time - current time.
            if (listener == null || taskName == null || delay <= 0L)
            {
                // A delay of zero or less is rejected, because the subscriber would otherwise fire
                // on the first step without a real wait.
                throw new IllegalArgumentException();
            }
            // One-shot task: the subscriber's period is -1, so after firing it has no steps left
            // and step removes it.
            this.subscribers.add(new OMSTimerService.Subscriber(this, listener, taskName, (delay
                )));
        }

        /// <summary>
        /// Registers a listener to get a event (task) in the future with a
        /// determined delay temporal units and with a determined period. The
        /// listener is informed every period temporal units (until the listener is
        /// unregistered).
        /// </summary>
        /// <param name="listener"> The listener that is registered. </param>
        /// <param name="taskName"> The task name to do with this registration. </param>
        /// <param name="delay"> Delay = time - current time.</param>
        /// <param name="period"> Period to get the tasks.</param>
        /// <exception cref="IllegalArgumentException">
        /// IllegalArgumentException
        /// When the parameters are not valid.
        /// </exception>
        [LineNumberTable(new byte[] { 86, 145, 139, 120 })]
        public virtual void register(TimerListener listener, string taskName, long delay
            , long period)
        {
            //
            // LOCALS
            //
            // this timer service
            // the listener
            // the task name
            // delay
            // period
            if (listener == null || taskName == null || delay <= 0L || period <=
                0L)
            {
                // Repeating task: both delay and period must be positive. For example, delay 2 and
                // period 3 fire at steps 2, 5, 8 and so on.
                throw new IllegalArgumentException();
            }
            // The subscriber stays in the list until it is unregistered or cancelled, because its
            // period keeps resetting the delay.
            this.subscribers.add(new OMSTimerService.Subscriber(this, listener, taskName, (delay
                ), (period)));
        }

        /// <summary>
        /// Unregisters the listener. The task are not taken into account.
        /// </summary>
        /// <param name="listener"> The listener that is unregistered. </param>
        [LineNumberTable(new byte[] { 102, 108, 102, 114, 105, 109, 100, 228, 59, 230, 72 })
        ]
        public virtual void unregister(TimerListener listener)
        {
            //
            // LOCALS
            //
            // this timer service
            // the listener
            // the size of the channel tasks
            // the counter to iterate through the subscribers list
            int size = this.subscribers.size();
            for (int i = 0; i < size; i++)
            {
                OMSTimerService.Subscriber sub = (OMSTimerService.Subscriber)this.subscribers.get
                    (i);
                // Listeners are compared by reference, and every task of that listener is removed.
                if (sub.equals(listener))
                {
                    this.subscribers.remove(i);
                    size--;
                    // The index steps back after a removal so the element that shifted into slot i
                    // is checked next.
                    i--;
                }
            }
        }

        /// <summary>
        /// Cancels a task that is speficied by the parameter taskName, assocciated
        /// with the listener that is specified by the parameter listener.
        /// </summary>
        /// <param name="listener">
        /// The listener that is associated with the task that should be
        /// canceled.
        /// </param>
        /// <param name="taskName">
        /// The name of the task that is canceled.
        /// </param>
        /// <returns>
        /// True if the task is canceled or false otherwise (thw listener
        /// is not associated with the task or the task does not exist).
        /// </returns>
        [LineNumberTable(new byte[] { 160, 64, 98, 108, 102, 114, 106, 109, 98, 100, 228, 
            58, 230, 73 })]
        public virtual bool cancelTask(TimerListener listener, string taskName)
        {
            //
            // LOCALS
            //
            // this timer service
            // TimerListener
            // The name of the task that is canceled
            // Task Result
            // The counter to iterate through a list
            // The size of the channel tasks
            // The subscriber in the channel tasks
            bool result = false;
            int size = this.subscribers.size();
            for (int i = 0; i < size; i++)
            {
                OMSTimerService.Subscriber sub = (OMSTimerService.Subscriber)this.subscribers.get
                    (i);
                // Only entries whose listener is the same reference and whose task name is equal
                // are removed. Duplicate registrations are all removed.
                if (sub.equals(listener, taskName))
                {
                    this.subscribers.remove(i);
                    result = true;
                    size--;
                    i--;
                }
            }
            return result;
        }

        /// <summary>
        /// Updates the tasks of the timerservice.
        /// </summary>
        [LineNumberTable(new byte[] { 160, 82, 108, 102, 114, 102, 104, 109, 100, 228, 58, 230, 73 })]
        public virtual void step()
        {
            //
            // LOCALS
            //
            // this timer service
            // The size of the channel tasks
            // The counter to iterate through a list
            // The subscriber in the channel tasks.
            int size = this.subscribers.size();
            for (int i = 0; i < size; i++)
            {
                OMSTimerService.Subscriber sub = (OMSTimerService.Subscriber)this.subscribers.get
                    (i);
                // Every subscriber is stepped first and then tested, so a one-shot task fires and
                // is dropped in the same step.
                sub.step();
                if (sub.noMoreSteps())
                {
                    // Removing while walking the list requires the size and index adjustments
                    // below, or the next subscriber would be skipped.
                    this.subscribers.remove(i);
                    size--;
                    i--;
                }
            }
        }

        /// <summary>
        /// Starts the AmeliTimerService and returns its profile.
        /// </summary>
        /// <returns>
        /// ServiceProfile
        /// <br>
        /// The profile of the Ameli Timer Service. There the data and
        /// functionalities offered by the service are defined.
        /// </returns>
        [LineNumberTable(new byte[] { 216 })]
        public virtual ServiceProfile start()
        {
            //
            // LOCALS
            //
            // this service
            return new TimerServiceProfile(this);
        }

        /// <summary>
        /// This method stops the service.
        /// </summary>
        public virtual void stop()
        {
        }

        /// <summary>
        /// Resets the service.
        /// </summary>
        public virtual void reset()
        {
        }

        /// <summary>
        /// Sets up the service.
        /// </summary>
        /// <param name="profile">
        /// The new profile.
        /// </param>
        public virtual void setUp(ServiceProfile profile)
        {
        }

        public virtual void setUp(EInstitutionProfile profile)
        {
        }

        public virtual void setUp(PlatformProfile profile)
        {
        }

        public virtual void setUp(FederationProfile profile)
        {
        }

        protected internal AmeliMASInterface ameliMASInterface;
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/oms/mas/melbevan/OMSTimerService$Subscriber;>;")
        ]
        protected internal List subscribers;

        /// <summary>
        /// This inner class represents a subscriber information.
        /// </summary>
        [SourceFile("OMSTimerService.java"), InnerClass(null, Modifiers.Protected)]
        public class Subscriber : Object
        {
            /// <summary>
            /// The delay is a double so it can be counted down in the same way as the scene timers.
            /// The period is -1 for one-shot tasks.
            /// </summary>
            public Subscriber(OMSTimerService omsts, TimerListener listener, string taskName,
                double delay, long period) : base()
            {
                this.omsts = omsts;
                //
                // LOCALS
                //
                // this subscriber
                // the listener
                // the task name
                // the delay (actual)
                // the period
                this.listener = listener;
                this.taskName = taskName;
                this.delay = (delay);
                this.period = period;
            }

            /// <summary>
            /// Creates a new subscriber.
            /// </summary>
            /// <param name="listener"> The listener </param>
            /// <param name="taskName"> The task name </param>
            /// <param name="delay"> The delay (actual)</param>
            [LineNumberTable(new byte[] { 160, 141, 110 })]
            public Subscriber(OMSTimerService omsts, TimerListener listener, string taskName, double delay) : this(omsts, listener, taskName, (delay), -1L)
            {
            }

            /// <summary>
            /// Updates the channel.
            /// </summary>
            [LineNumberTable(new byte[] { 160, 156, 115, 109, 110, 231, 75, 134 })]
            public virtual void step()
            {
                //
                // LOCALS
                //
                // this subscriber
                // Runnable
                // Publish thread for subscriber
                this.delay = (this.delay - 1.0);
                // When the delay reaches zero the task is started and the delay is reloaded from
                // the period. For a one-shot task it becomes -1.
                if (this.delay <= 0.0)
                {
                    this.delay = this.period;
                    // Each firing runs on its own thread. A slow listener does not delay the step,
                    // but firings may overlap.
                    Thread t = new TaskThread(this);
                    t.start();
                }
            }

            /// <returns>
            /// True if the channel has never more steps or false otherwise.
            /// </returns>
            /// <summary>
            /// Checks if the channel has never more steps.
            /// 
            /// This method should be called after a step.
            /// </summary>
            public virtual bool noMoreSteps()
            {
                // True only when the delay has run out and there is no positive period, which
                // means a fired one-shot task.
                return (this.delay > 0.0 || this.period > 0L ? 0 : 1) != 0;
            }

            /// <summary>
            /// Checks whether a listener is the listener of the channel.
            /// </summary>
            /// <param name="listener"> The listener </param>
            /// <returns>
            /// True if the listener is in the channel or false otherwise.
            /// </returns>
            public virtual bool equals(TimerListener listener)
            {
                return this.listener == listener;
            }

            /// <summary>
            /// Checks whether a listener is the listener of the subscriber and
            /// the task name is the same.
            /// </summary>
            /// <param name="listener"> The listener </param>
            /// <param name="taskName"> The task name </param>
            /// <returns>
            /// True if the listener is subscribed with the task name taskName
            /// in the subscriber or false otherwise.
            /// </returns>
            [LineNumberTable(312)]
            public virtual bool equals(TimerListener listener, string taskName)
            {
                // Reference check on the listener, then string equality on the task name. The
                // stored task name is never null, because register rejects null.
                return (this.listener != listener || !this.taskName.Equals(taskName) ? 0 : 1) != 0;
            }

            protected internal TimerListener listener
            {
                [HideFromJava]
                get
                {
                    return listenerValue;
                }

                [HideFromJava]
                private set
                {
                    listenerValue = value;
                }
            }

            protected internal string taskName
            {
                [HideFromJava]
                get
                {
                    return taskNameValue;
                }

                [HideFromJava]
                private set
                {
                    taskNameValue = value;
                }
            }

            internal TimerListener listenerValue;
            internal string taskNameValue;
            protected internal double delay;
            protected internal long period;
            [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
            internal OMSTimerService omsts;

            /// <summary>
            /// Thread that performs the task of the subscriber.
            /// </summary>
            internal sealed class TaskThread : Thread
            {
                private readonly OMSTimerService.Subscriber subscriber;

                internal TaskThread(OMSTimerService.Subscriber subscriber)
                {
                    this.subscriber = subscriber;
                }

                [LineNumberTable(new byte[] { 160, 164, 191, 14, 2, 97, 134 })]
                public override void run()
                {
                    //
                    // LOCALS
                    //
                    // The exception, if it occurs
                    try
                    {
                        // Exceptions from the listener are caught and printed, so a failing task
                        // does not end the periodic schedule.
                        this.subscriber.listener.performTask(this.subscriber.taskName);
                    }
                    catch (System.Exception e)
                    {
                        Throwable.instancehelper_printStackTrace(e);
                    }
                }
            }
        }
    }
}
