using System;
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    /// <summary>
    /// An agent entering or leaving a scene at a state.
    /// </summary>
    [Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent"})]
    public interface SceneIOAction : SceneTypeComponent {
        // Values for getActionType. STAY_AND_GO (3) is separate from both ENTER_SCENE (1) and
        // EXIT_SCENE (2).
        // Kept in a nested class: an interface of this target cannot hold constants.
        public static class __Fields {
            public const byte ENTER_SCENE = 1;
            public const byte EXIT_SCENE = 2;
            public const byte STAY_AND_GO = 3;
        }
        byte getActionType();
        void setActionType(byte b);
        // The agent variable that moves in or out.
        AgentVariable getAgentVariable();
        void setAgentVariable(AgentVariable av);
        /**
     * Returns a read-only list of SceneConstraints
     * 
     * @return a read-only list of SceneConstraints
     */
        /* readonly */ java.util.List getConstraints();
        /**
     * Returns a read-only list with the scene's arc actions
     * 
     * @return a read-only list with the arc action of this scene arc
     */
        /* readonly */ java.util.List getActions();
    }

}
