/*
 * Callbacks for timer state: stopped, playing, paused, and stepped, which receives a long.
 */
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.oms {
    public interface TimerControllerListener {
        void timerStopped();

        void timerPlaying();

        void timerPaused();

        void timerStepped(long l);
    }
}
