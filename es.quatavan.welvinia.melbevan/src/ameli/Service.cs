/*
 * Declares a service contract that can be started, stopped and reset, where start returns a named
 * profile.
 */
namespace es.quatavan.welvinia.melbevan.ameli
{
    public interface Service
    {
        ServiceProfile start();
        void stop();
        void reset();
    }

    public interface ServiceProfile
    {
        string getName();
    }
}
