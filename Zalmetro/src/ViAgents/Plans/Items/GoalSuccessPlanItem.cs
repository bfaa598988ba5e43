/*
 * A plan step that closes a goal: it marks the GoalHistoryItem Finished and removes it from its
 * plan's Goals.
 */
namespace Zalmetro.ViAgents.Plans.Items {
    #region Using Directives

    using System.Threading;

    using Zalmetro.ConnectionServer;
    using Zalmetro.ConnectionServer.Plans;
    using Zalmetro.ViAgents.Goals;

    #endregion

    public class GoalSuccessPlanItem : PlanItem {

        #region Fields

        private readonly GoalHistoryItem _goal;

        #endregion

        #region Constructors and Destructors

        public GoalSuccessPlanItem( GoalHistoryItem goal ) {
            _goal = goal;
        }

        #endregion

        #region Public Properties

        public ViAgentPlan Plan { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Plan must be set before Execute runs, because its Goals list is used here. The
        /// cancellation token is not consulted, and the step always returns OK.
        /// </summary>
        public override ActionResult Execute(CancellationToken cancel)
        {
            _goal.Success();
            Plan.Goals.Remove( _goal );

            return ActionResult.OK;
        }

        #endregion
    }
}
