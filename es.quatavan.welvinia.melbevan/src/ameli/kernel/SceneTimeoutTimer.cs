/*
 * Contract for a cancellable scene timer. It is wired through setEnvironment and setManager,
 * started with a default duration in milliseconds, and then queried or stopped through isActive
 * and cancel.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
    public interface SceneTimeoutTimer
    {
        void setEnvironment(SceneEnvironment se);

            void setManager(SceneManager sm);

            void cancel();

            /// <summary>
            ///  <p>start.</p>
            /// </summary>
            /// <param name="defaultMilliseconds">a long.</param>
            void start(long defaultMilliseconds);

            /// <summary>
            ///  <p>isActive.</p>
            /// </summary>
            /// <returns>a boolean.</returns>
            bool isActive();
    }
}
