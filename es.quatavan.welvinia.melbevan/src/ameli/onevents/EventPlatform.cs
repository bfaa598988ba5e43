/*
 * Platform subclass that only forwards to the base constructor.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel;

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
    public class EventPlatform : Platform
    {
        public EventPlatform() : base()
        {
        }
    }
}
