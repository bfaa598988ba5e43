/*
 * Reply event holding arrays of longs keyed by a scene id string, with put, get and remove
 * operations for each scene.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public interface CurrentSceneInstancesEvent : ReplyEvent, SystemEvent
    {
        long[] getInstances(string sceneId);

        bool putInstances(string sceneId, long[] larr);

        long[] removeInstances(string sceneId);
    }
}
