/*
 * Runs a plan's items in order for a list of goals and reports the outcome to every goal. All
 * goals fail with the step's message at the first failed step and succeed after the last step.
 * They are left untouched if the first goal stops being Executing.
 */
using Zalmetro.Ei;
using Zalmetro.ConnectionServer;
using Zalmetro.ConnectionServer.Plans;
using Zalmetro.ConnectionServer.Plans.Items;
using SLog;
using Zalmetro.ViAgents.Goals;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Zalmetro.ViAgents.Plans
{
    public class ViAgentPlan : Plan, INotifyPropertyChanged
    {

        public List<GoalHistoryItem> Goals { get; private set; }

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public ViAgentPlan(List<GoalHistoryItem> goals, List<PlanItem> planItems)
            : base(planItems)
        {
            this.Goals = goals;
        }

        public void Execute(CancellationToken cancelToken)
        {
            Log.Info("Executing plan '{0}'", ToNiceString());

            // vlastni akce, podle jakych kroku
            foreach (var planItem in PlanItems)
            {
                // Set before the state check, so after a return it names the step that failed or
                // was not started.
                CurentItem = planItem;

                // Checked before each step so that a goal suspended or aborted elsewhere halts the
                // plan; goal states are then not changed here. An empty Goals list makes this
                // throw.
                if(Goals.First().State!= GoalState.Executing)
                {
                    return;
                }

                Log.Debug("Goal state: " + Goals.First().State);

                //spustit funkci execute scene tohoto 
                ActionResult result = CurentItem.Execute(cancelToken);


                // jak jsou nejake problemy - tam se to prerusi, 
                // appenduje se info, vetsinou v situaci kdy nejde odchazet hviezdice zasly apod
                if (!result.IsOk)
                {
                    // Goals are updated under a lock on the Goals list itself, so other code
                    // updating the goals must lock the same list.
                    lock (Goals)
                    {
                        foreach (var goal in Goals)
                        {
                            goal.Error(result.Message);
                        }
                    }
                    return;
                }
            }

            lock (Goals)
            {
                foreach (var goal in Goals)
                {
                    goal.Success();
                }
            }

        }
    }
}
