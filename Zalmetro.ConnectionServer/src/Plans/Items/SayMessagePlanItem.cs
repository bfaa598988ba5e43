/*
 * Plan step in which the agent utters a scene message, which moves it to the arc's target scene
 * state. It also keeps the element that contains the arc as Parent.
 */
using System.Threading;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plans.Items
{
    public class SayMessagePlanItem : PlanItem
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        public IInstitutionElement Parent { get; private set; }

        public SayMessagePlanItem(EiAgentState state, Zalmetro.Ei.IConstrainedEdge element, Zalmetro.Ei.IInstitutionElement parent) 
            : base(state, element)
        {
            Parent = parent;
        }

        public override ActionResult Execute(System.Threading.CancellationToken cancel)
        {
            // Timeout arcs are rejected with an exception before anything is sent. Every other arc
            // must be a MessageDefinition for the cast below to succeed.
            if (Arc is Zalmetro.Ei.SceneArc.TimeoutDefinition)
            {
                throw new System.NotImplementedException("Timeouts are not implemented");
            }

            Log.Info("Agent '{0}' is moving to state '{1}'", AgentState.Agent.Name, Arc.To);
            var actionResult = AgentState.Agent.MoveToSceneState((Zalmetro.Ei.SceneArc.MessageDefinition) Arc, AgentState);
            if (!actionResult.IsOk)
            {
                // On failure the agent's own result is returned, with a line naming the agent and
                // the target state.
                return actionResult.Insert($"'{AgentState.Agent.Name}' was unable to say message '{Arc.To}'");
            }

            return ActionResult.OK;
        }
    }
}
