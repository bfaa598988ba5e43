/*
 * Turns a found path of institution edges into a runnable plan for one goal, choosing the plan
 * item type from what each edge leads to.
 */
using Zalmetro.Ei;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.ConnectionServer.Plans.Items;
using System.Collections.Generic;
using Zalmetro.ViAgents.Plans.Items;
using Zalmetro.ViAgents.Goals;

namespace Zalmetro.ViAgents.Plans
{
    public class ViAgentPlanCreator : PlanCreator
    {
        GoalHistoryItem _goal;

        public ViAgentPlanCreator(GoalHistoryItem goal, IInstitutionElement start, IConstrainedEdge end)
            : base(goal.AgentState, start, end)
        {
            this._goal = goal;
        }

        protected override Plan CreatePlan(PlanNode node)
        {
            List<PlanItem> items = new List<PlanItem>();
            // Walks from the end node up through its parents, inserting at the front, so the list
            // ends in start-to-end order. A chain walked as message, transition, scene becomes
            // scene, transition, message. A node without an edge, such as the root, adds nothing.
            while (node != null)
            {
                if (node.Edge != null)
                {
                    if (node.Edge.To is Scene)
                    {
                        items.Insert(0, new MoveToScenePlanItem(this._goal.AgentState, node.Edge));
                    }
                    else if (node.Edge.To is Transition)
                    {
                        items.Insert(0, new MoveToTransitionPlantItem(this._goal.AgentState, node.Edge));
                    }
                    else
                    {
                        items.Insert(0, new FindObjectSayMessagePlanItem(_goal.AgentState, node.Edge));
                    }
                }
                node = node.Parent;
            }

            return new ViAgentPlan(new List<GoalHistoryItem>() { this._goal }, items);
        }


    }
}
