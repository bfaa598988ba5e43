/*
 * Exported through MEF under the name "PlanSayMessage". It resolves a "<scene>.<state>.<message>"
 * path to a message arc and plans how the agent reaches it. When the virtual environment lists
 * obligatory activities for earlier message steps of the plan, it returns a warning describing
 * them instead of acting. Otherwise it copies the incoming message's content into the agent state
 * and runs the plan.
 */
using System.Linq;
using System.ComponentModel.Composition;
using System.Threading;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.Ei;
using System;

namespace Zalmetro.ConnectionServer.MovieScript.ActionsVw
{
    [Export(typeof(IMovieScriptActionVw))]
    [ExportMetadata("Name", "PlanSayMessage")]
    public class PlanSayMessage : IMovieScriptActionVw
    {
        public PlanSayMessage()
        {
        }

        public ActionResult Play(ref MessageBase message, ScriptLine line, EiAgentState state)
        {
            if (line.ActionParameters.Length != 1)
                return ActionResult.NotOkError("No message has been specified in the movie script line parameters!");

            string messagePath = line.ActionParameters[0];
            // Example: "Bar.Start.order" splits into "Bar", "Start" and "order".
            var messageParts = messagePath.Split('.');

            if (messageParts.Length != 3)
                return ActionResult.NotOkError("Message to be said needs to be in form <scene>.<state>.<message>!");

            Scene scene = state.ElectronicInstitution.MainPs.Scenes.Find(w => w.Name == messageParts[0]);
            SceneNode sceneState = scene.SceneProtocol.States.Find(w => w.Name == messageParts[1]);
            IConstrainedEdge outputArc = null;
            // Arcs are searched in order, and the first arc that carries a message with this
            // function name wins.
            foreach (SceneArc arc in sceneState.OutputArcs)
            {
                outputArc = arc.Messages.FirstOrDefault(w => w.FunctionName == messageParts[2]);
                if (outputArc != null)
                {
                    break;
                }
            }

            if (outputArc == null)
            {
                throw new Exception(String.Format("Message '{0}' does not exist in Ei '{1}'!", messagePath, state.ElectronicInstitution.Name));
            }

            var planCreator = new PlanCreator(state, state.Position, outputArc);
            var plan = planCreator.Create();

            if (plan == null || plan.PlanItems.Count == 0)
            {
                return ActionResult.NotOk("Could not create plan to say message '{0}'", messagePath);
            }

            // The obligatory-activity check applies only when a virtual environment with objects
            // is loaded.
            if ((CausalConnectionServer.Environment != null) && (CausalConnectionServer.Environment.VwObjects.Count > 0))
            {
                string warning = String.Empty;
                //show warning in AMELI if the needed solver is in the virtual environment
                for (int x = 0; x < (plan.PlanItems.Count - 1); x++)
                {
                    if (plan.PlanItems[x] is global::Zalmetro.ConnectionServer.Plans.Items.SayMessagePlanItem)
                    {
                        var item = plan.PlanItems[x] as global::Zalmetro.ConnectionServer.Plans.Items.SayMessagePlanItem;
                        // Example: a parent scene "Bar" and function "order" give "Bar.order".
                        // Without a parent scene, the agent's current position name is used.
                        var activityName = (item.Parent != null ? item.Parent.Name : item.AgentState.PsPosition.Name) + "." + ((SceneArc.MessageDefinition)item.Arc).FunctionName;

                        var vwObject = CausalConnectionServer.Environment.VwObjects.FirstOrDefault(w => w.Activities.Any(z => z.Activity == activityName));
                        if (vwObject != null)
                        {
                            var activity = vwObject.Activities.First(z => z.Activity == activityName);
                            // Two obligatory steps produce text such as "First, X. Then, Y. ".
                            if (activity.Obligatory)
                            {
                                if (string.IsNullOrEmpty(warning))
                                {
                                    warning += "First, ";
                                }
                                else
                                {
                                    warning += "Then, ";
                                }

                                warning += activity.Description + ". ";
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(warning))
                {
                    // Returns before the plan runs, so nothing is executed while obligatory steps
                    // remain.
                    return ActionResult.NotOkWarn(warning);
                }
            }

            // The message's parameters ("<message>.<argument>" → value) are the arguments said.
            if (message != null && message.Content != null)
            {
                // Each key is stored as a state property before the plan executes, so the message
                // step can read it.
                foreach (var parameter in message.Content)
                    state.SetProperty(parameter.Key, parameter.Value);
            }

            // Plan can be already created, set message to null
            message = null;
            // A default token cannot be cancelled, so the plan runs to completion.
            return plan.Execute(new CancellationToken());
        }
    }
}
