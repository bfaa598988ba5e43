namespace Zalmetro.ViAgents.Goals {
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    using SLog;

    using Zalmetro.ViAgents.Plans;

    #endregion

    /// <summary>
    ///     Controls the agent's decision making for goal selection and initiates behavior
    /// </summary>
    public class GoalManager : INotifyPropertyChanged {

        #region Static Fields

        /// <summary>
        /// Logger shared by all managers.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public const short ManagerId = 0;

        #endregion

        #region Fields

        /// <summary>
        ///     Shared agent-states
        /// </summary>
        private readonly ViAgentState           _agentState;

        private GoalHistoryItem                 _currentGoal;
        private bool                            _processingGoal;
        #endregion

        #region Constructors and Destructors

        public GoalManager( ViAgentState agentState ) {
            _agentState  = agentState;
            _processingGoal = false;

            GoalHistory = new ObservableCollection<GoalHistoryItem>();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///     Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler   PropertyChanged;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Collection of the History of the top executed goals.
        /// </summary>
        public ObservableCollection<GoalHistoryItem>    GoalHistory { get; private set; }

        /// <summary>
        ///     The goal being currently executed
        /// </summary>
        public GoalHistoryItem                        CurrentGoal { get { return _currentGoal; }
            private set {
                _currentGoal = value;
                OnPropertyChanged( "CurrentGoal" );
            } }

        /// <summary>
        /// Picks goals active at the given time and hands them on ordered by priority; does nothing
        /// while the institution is inactive or the agent is unconnected or has no position.
        /// </summary>
        public void CheckGoals(DateTime time) {

            if ( !_agentState.ElectronicInstitution.Active ) {
                return;
            }
            if ( !_agentState.Connected || _agentState.PsPosition == null ) {
                Log.Warn( "Agent is not yet connected to institution '{0}' or his position is null!", _agentState.ElectronicInstitution.Name );
                return;
            }

            // An empty list is logged as an error and nothing runs.
            var goals = _agentState.Goals.Where( w => w.CheckTime( time ) ).ToList();

            if ( !goals.Any() ) {
                Log.Error( "Agent '{0}' has no goals for time '{1}'", _agentState.Agent.Name, time );
                return;
            }

            // sort ascending by priority...
            goals.Sort( ( w1, w2 ) => w1.Priority.CompareTo( w2.Priority ) );

            // goals is never empty here, which ExecuteGoals relies on when it reads goals[0].
            ExecuteGoals(goals);
        }

        /// <summary>
        /// Expects a non-empty list in priority order; goals[0] is the preferred goal.
        /// </summary>
        public void ExecuteGoals(List<Goal> goals) {

            // The preferred goal is already current and running, so it is left as is.
            if ( CurrentGoal != null && CurrentGoal.Goal == goals[0] && CurrentGoal.State == GoalState.Executing ) {
                return;
            }

            // A different goal is running but not preferred: it is aborted and this call returns;
            // the next check picks anew.
            if ( CurrentGoal != null && CurrentGoal.State == GoalState.Executing ) {
                CurrentGoal.Abort();

                _processingGoal = false;
                return;
            }

            // A suspended goal is marked aborted before the list is walked again.
            if ( CurrentGoal != null && CurrentGoal.State == GoalState.Suspended ) {
                CurrentGoal.Aborted();
            }

            foreach ( var goal in goals ) {

                if ( CurrentGoal != null && CurrentGoal.Goal == goal ) {
                    // The current item is reused so its retry count carries over.
                    if ( CurrentGoal.Execute() ) {

                        _processingGoal = false;
                        return;
                    }
                    // A one-time goal that finished, or a goal failed after its retries, is done:
                    // it gets no fresh item.
                    if ( CurrentGoal.State == GoalState.Finished || CurrentGoal.State == GoalState.Failed ) {
                        _processingGoal = false;
                        return;
                    }
                }

                // Fixed at two retries for each new item.
                CurrentGoal = new GoalHistoryItem( _agentState, goal, 2 );
                if ( CurrentGoal.Execute() ) {
                    AddGoalHistoryItem( CurrentGoal );

                    _processingGoal = false;
                    return;
                }
            }
                
                _processingGoal = false;
                // No goal could start, so there is no current goal.
                CurrentGoal = null; // reset current goal...
            
        }

        /// <summary>
        /// Newest first; keeps at most 10 entries by dropping the oldest.
        /// </summary>
        private void AddGoalHistoryItem( GoalHistoryItem historyItem ) {
            GoalHistory.Insert( 0, historyItem );

            if ( GoalHistory.Count > 10 ) {
                GoalHistory.RemoveAt( 10 );
            }
        }

        #endregion

        #region Methods

        protected void OnPropertyChanged(string name) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if ( handler != null ) {
                handler( this, new PropertyChangedEventArgs( name ) );
            }
        }

        #endregion
    }
}
