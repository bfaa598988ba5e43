/*
 * Exported through MEF under the name "PlanMoveToScene". It searches for a plan from the agent's
 * current position to a named scene of the main performative structure, then runs that plan at
 * once.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.MovieScript.ActionsVw
{
    [ExportMetadata("Name", "PlanMoveToScene")]
    [Export(typeof(IMovieScriptActionVw))]
    public class PlanMoveToScene : IMovieScriptActionVw
    {
        public PlanMoveToScene()
        {
        }

        public ActionResult Play(ref MessageBase message, ScriptLine line, EiAgentState state)
        {
            // A missing or extra parameter throws instead of returning NotOk.
            if (line.ActionParameters.Length != 1)
                throw new Exception("No scene has been specified in the movie script line!");

            string sceneName = line.ActionParameters[0];
            Scene scene = state.ElectronicInstitution.MainPs.Scenes.Find(w => w.Name == sceneName);

            if (scene == null)
            {
                throw new Exception(String.Format("Scene '{0}' does not exist in Ei '{1}'!", sceneName, state.ElectronicInstitution.Name));
            }

            // PlanCreator.Create logs and returns null on any search error, which the check below
            // reports as NotOk.
            var planCreator = new PlanCreator(state, state.Position, scene);
            var plan = planCreator.Create();

            if (plan == null || plan.PlanItems.Count == 0)
            {
                return ActionResult.NotOk("Could not create plan to move to scene '{0}'", sceneName);
            }

            // Plan can be already created, set message to null
            message = null;

            // A default CancellationToken can never be cancelled, so the plan runs to its end. The
            // result of the plan is this action's result.
            return plan.Execute(new CancellationToken());
        }
    }
}
