/*
 * Plan step that moves its agent into a scene along the step's arc. It logs the move, and on
 * failure it returns the agent's result with a line naming the agent and the target scene.
 */
using System.Threading;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plans.Items
{
    public class MoveToScenePlanItem: PlanItem
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        public MoveToScenePlanItem(EiAgentState state, Zalmetro.Ei.IConstrainedEdge element) : base(state, element)
        {
        }

        public override ActionResult Execute(System.Threading.CancellationToken cancel)
        {
            Log.Info("'{0}' is joining scene '{1}'", AgentState.Agent.Name, Arc.To);
            // The arc must be a PsArc.AgentConjunction. Any other edge type makes this cast throw
            // InvalidCastException instead of returning a failed result.
            var actionResult = AgentState.Agent.MoveToScene((Zalmetro.Ei.PsArc.AgentConjunction)Arc, AgentState);
            if (!actionResult.IsOk)
            {
                return actionResult.Insert($"'{AgentState.Agent.Name}' was unable to move to Scene '{Arc.To}'");
            }

            return ActionResult.OK;
        }
    }
}
