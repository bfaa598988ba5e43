/*
 * Result of leaving a scene, combining the ResultEvent and SceneEvent contracts with a settable
 * untyped java.util List of scene properties.
 */
using System.Collections.Generic;

using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    /// <summary>
    ///  <p>Interface ExitedSceneEvent.</p>
    /// </summary>
    public interface ExitedSceneEvent : ResultEvent, SceneEvent
    {
        List getSceneProperties();
        void setSceneProperties(List l);
    }
}
