/*
 * Plan step that moves its agent into a transition along the step's arc. On failure the result
 * gets a line naming the agent and the arc; otherwise ActionResult.OK is returned.
 */
using System.Threading;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plans.Items
{
    public class MoveToTransitionPlantItem : PlanItem
    {
        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        public MoveToTransitionPlantItem(EiAgentState state, Zalmetro.Ei.IConstrainedEdge element)
            : base(state, element)
        {
        }

        public override ActionResult Execute(System.Threading.CancellationToken cancel)
        {
            Log.Info("'{0}' is joining transition '{1}'", AgentState.Agent.Name, Arc.To);
            // The arc is passed without a cast, so any IConstrainedEdge is accepted here, unlike
            // in the scene step.
            var actionResult = AgentState.Agent.MoveToTransition(Arc, AgentState);
            if (!actionResult.IsOk)
            {
                return actionResult.Insert($"'{AgentState.Agent.Name}' was unable to move to transition '{Arc}'");
            }

            return ActionResult.OK;
        }
    }
}
