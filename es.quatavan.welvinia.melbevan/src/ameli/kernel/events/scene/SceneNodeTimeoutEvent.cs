/*
 * Timeout event for a scene node that names the agent and the conversation and carries the scene
 * properties as a List.
 */
using System.Collections.Generic;

using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.common.model;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    public interface SceneNodeTimeoutEvent : AgentEvent, ConversationEvent, SceneEvent
    {
        List getSceneProperties();
        void setSceneProperties(List l);
    }
}
