/*
 * Scene event carrying settable source and target strings and a string array of agents.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
    public interface ChangeSceneStateEvent : SceneEvent
    {
        String getTarget();

        String getSource();

        String[] getAgents();

        void setSource(String s);

        void setTarget(String s);

        void setAgents(String[] sarr);
    }
}
