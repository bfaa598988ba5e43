using es.quatavan.welvinia.melbevan.ameli.kernel;
using IKVM.Attributes;
using java.lang;
using java.util;
namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
    /// <summary>
    /// This class represents a Scene Timeout Timer, which informs a manager an environment
    /// when a timeout has succeed with certain delay
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.SceneTimeoutTimer", "es.quatavan.welvinia.melbevan.oms.mas.melbevan.Stepable"
        })]
    public class OMSSceneTimeoutTimer : Object, SceneTimeoutTimer, Stepable
    {
        /// <summary>
        /// Creates a new Scene Timeout Timer
        /// </summary>
        /// <param name="ameliMASInterface"> The Ameli MAS Interface </param>
        [LineNumberTable(new byte[] { 35, 136, 103, 103, 103, 140 })]
        public OMSSceneTimeoutTimer(AmeliMASInterface ameliMASInterface)
        {
            //
            // LOCALS
            //
            // The new Timer
            // Ameli MAS Interface
            this.manager = null;
            this.environment = null;
            this.ameliMASInterface = ameliMASInterface;
            // Zero means inactive; step only counts down while the time is positive.
            this.time = 0;
        }

        /// <summary>
        /// Inform timeout to the manager and environment.
        /// </summary>
        [LineNumberTable(new byte[] { 117, 231, 90, 134 })]
        protected internal virtual void informTimeOut()
        {
            // The timeout is reported on a new thread, so the simulation step that triggered it is
            // not blocked by the manager's handling.
            Thread t = new TimeoutThread(this);
            t.start();
        }

        /// <summary>
        /// Cancels the time of this timer.
        /// </summary>
        [LineNumberTable(new byte[] { 53, 112, 140 })]
        public virtual void cancel()
        {
            //
            // LOCALS
            //
            // The new Timer
            // Timer listener
            this.time = -1.0;
            // A time of -1 makes isActive false and stops step from counting, even if the timer is
            // still in the interface's list.
            this.ameliMASInterface.removeSceneTimer(this);
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        /// <param name="time"> Time until the timer ends.</param>
        [LineNumberTable(new byte[] { 66, 105, 140 })]
        public virtual void start(long time)
        {
            // Time is counted in simulation steps, not milliseconds. For example, start(3) fires
            // during the third step after registration.
            this.time = time;
            // The timer counts down only while it is registered with the interface, which
            // presumably drives step on it.
            this.ameliMASInterface.addSceneTimer(this);
        }

        /// <summary>
        /// Sets the manager that is informed by the listener if the timer
        /// finishes.
        /// </summary>
        /// <param name="manager">
        /// The new manager.
        /// </param>
        [Signature("(Les/quatavan/welvinia/melbevan/ameli/kernel/SceneManager<*>;)V")]
        public virtual void setManager(SceneManager manager)
        {
            //
            // LOCALS
            //
            // The new Timer
            // Timer listener
            // The new manager
            this.manager = manager;
        }

        /// <summary>
        /// Sets the environment that is informed by the listener if the timer
        /// finishes.
        /// </summary>
        /// <param name="environment">
        /// The new environment.
        /// </param>
        public virtual void setEnvironment(SceneEnvironment environment)
        {
            //
            // LOCALS
            //
            // The new Timer
            // Timer listener
            // The new manager
            // The manager of the timeout
            // The new environment
            this.environment = environment;
        }

        /// <summary>
        /// Update the timer's steps.
        /// This method is called by the manager whenever is performing a step.
        /// </summary>
        [LineNumberTable(new byte[] { 100, 149, 147, 141, 198 })]
        public virtual void step()
        {
            // Without a manager nothing would be informed, so the countdown stays frozen until a
            // manager is set.
            if (this.manager != null && this.time > 0.0)
            {
                this.time = this.time - 1.0;
                // With a fractional or already reached time this fires once. After firing, time is
                // zero or less, so later steps do nothing.
                if (this.time <= 0.0)
                {
                    this.informTimeOut();
                }
            }
        }

        // True while steps remain. It turns false when the timer fires or is cancelled.
        public virtual bool isActive()
        {
            return this.time > 0.0;
        }

        // The scene manager that will be informed
        [Signature("Les/quatavan/welvinia/melbevan/ameli/kernel/SceneManager<*>;")]
        protected internal SceneManager manager;
        // The environment that will be informed
        protected internal SceneEnvironment environment;
        // Remaining steps until the timeout
        protected internal double time;
        // Ameli MAS Interface
        protected internal AmeliMASInterface ameliMASInterface;

        /// <summary>
        /// Thread that informs the manager of the timeout.
        /// </summary>
        internal sealed class TimeoutThread : Thread
        {
            private readonly OMSSceneTimeoutTimer timer;

            internal TimeoutThread(OMSSceneTimeoutTimer timer)
            {
                this.timer = timer;
            }

            [LineNumberTable(new byte[] { 126, 246, 69, 113, 145, 223, 5, 2, 97, 166 })]
            public override void run()
            {
                //
                // LOCALS
                //
                // Timer Listener
                // Manager informed
                // Environment that will be notified
                // The state
                // Information about this timeout
                // The exception catched, if necessary
                this.timer.ameliMASInterface.removeSceneTimer(this.timer);
                // Assumes an environment and a manager are set; a null environment throws an
                // exception this catch does not handle.
                try
                {
                    string state = this.timer.environment.getState();
                    // The state is read before timeout() is called, so the manager receives the
                    // state from before the timeout.
                    string exchange = this.timer.environment.timeout();
                    this.timer.manager.timeoutSucceed(state, exchange);
                }
                catch (SceneEnvironmentException ex)
                {
                    Throwable.instancehelper_printStackTrace(ex);
                }
            }
        }
    }
}
