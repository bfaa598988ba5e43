/*
 * Holds the per-agent data that goals work on: culture, goal list, location, activity finder, and
 * the cancellation source passed to running plans. It also holds a GoalManager created for this
 * state.
 */
namespace Zalmetro.ViAgents {
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;

    using SLog;

    using Zalmetro.Common;
    using Zalmetro.ConnectionServer;
    using Zalmetro.Ei;
    using Zalmetro.ViAgents.Goals;
    using Zalmetro.VirtualWorldObjects;

    #endregion

    public class ViAgentState : EiAgentState, INotifyPropertyChanged {
        #region Fields

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private volatile GoalManager _goalManager;

        #endregion Fields

        #region Constructors and Destructors

        public ViAgentState(ElectronicInstitutionState eiState)
            : base(eiState) {

            GoalManager             = new GoalManager( this );
        }
        #endregion Constructors and Destructors

        #region Public Properties

        public Culture                  Culture { get; set; }

        /// <summary>
        /// GoalManager.CheckGoals reads this list, so it must be set before goals are checked.
        /// </summary>
        public List<Goal>               Goals { get; set; }

        public GoalManager              GoalManager {
             get;set;
        }

        public WorldObject              Location { get; set; }

        public ActivityFinderBase       ActivityFinder { get; set; }

        public CancellationTokenSource  CancellationTokenSource { get; set; }

        #endregion

        /// <summary>
        /// This is static, so every agent shares one clock; goal windows and goal start and finish
        /// times are read from it.
        /// </summary>
        public static DateTime Time { get; set; }
    }
}
