/*
 * A plan step that sends a protocol message only after the agent has found and reached a world
 * object offering the matching activity. It builds the activity name from the arc's protocol and
 * function, and asks the agent's activity finder to locate it. It then copies the activity's
 * variable values into agent properties and moves the agent to the message's scene state.
 */
using Zalmetro.Ei;
using static Zalmetro.Ei.SceneArc;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.ConnectionServer.Plans.Items;
using Zalmetro.VirtualWorldObjects;
using SLog;
using System;
using System.Threading;

namespace Zalmetro.ViAgents.Plans.Items
{
    public class FindObjectSayMessagePlanItem : PlanItem
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public FindObjectSayMessagePlanItem(EiAgentState state, IConstrainedEdge element)
            : base(state, element)
        {
        }

        public override ActionResult Execute(System.Threading.CancellationToken cancel)
        {
            if (this.Arc is TimeoutDefinition)
            {
                throw new NotImplementedException("Timeouts are not implemented");
            }

            MessageDefinition md = this.Arc as MessageDefinition;

            // For protocol Market and function Pay the name is "Market.Pay", which must equal a
            // world object's activity name exactly.
            string activityName = ((SceneArc)md.Parent).Protocol.Name + "." + md.FunctionName;

            WorldObjectActivity activity = ((ViAgentState)this.AgentState).ActivityFinder.FindActivity((ViAgentState)AgentState, activityName, cancel);

            // With the base activity finder, null here means the search was cancelled.
            if (activity == null)
            {
                return ActionResult.NotOk("Agent '{0}' was not able to find activity '{1}'", AgentState.Agent.Name, Arc);
            }

            // Variable i is paired with function argument i by position, so FunctionArguments
            // needs at least as many entries as the activity has variables. Empty values are only
            // warned about and are still stored.
            for (int i = 0; i < activity.Variables.Count; i++)
            {

                if (String.IsNullOrEmpty(activity.Variables[i].Value))
                {
                    Log.Warn("One of activity '{0}' parameters in empty!", activity.Activity);
                }

                // Stored as "<function>.<argument>", the name SaySceneMessage reads.
                var prop = md.FunctionName + "." + ((MessageDefinition)Arc).FunctionArguments[i];
                AgentState.SetProperty(prop, activity.Variables[i].Value);
            }

            // static plan item part
            Log.Info("Agent '{0}' is moving to state '{1}'", AgentState.Agent.Name, Arc.To);
            var result = AgentState.Agent.MoveToSceneState(md, AgentState);
            if (!result.IsOk)
            {
                return result.Insert(string.Format("'{0}' was unable to say message '{1}'", AgentState.Agent.Name, Arc.To));
            }

            return ActionResult.OK;
        }
    }
}
