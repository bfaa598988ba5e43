/*
 * Builds the parts of a scene type: states, arcs, message and time-out arc actions, IO actions,
 * role constraints and agent variables. SceneIOAction and RoleConstraint have only no-argument
 * builders. The others also have a form that takes a String, and for agent variables that form
 * also takes a Role.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.common.model {
    public interface SceneTypeComponentFactory {
        SceneState buildSceneState(String str);

        SceneIOAction buildSceneIOAction();

        AgentVariable buildAgentVariable(String str, Role r);

        SceneArc buildSceneArc(String str);

        SceneMessageAction buildSceneMessageAction();

        SceneTimeOutAction buildSceneTimeOutAction();

        RoleConstraint buildRoleConstraint();

        SceneState buildSceneState();

        AgentVariable buildAgentVariable();

        SceneArc buildSceneArc();

        SceneMessageAction buildSceneMessageAction(String str);

        SceneTimeOutAction buildSceneTimeOutAction(String str);
    }
}
