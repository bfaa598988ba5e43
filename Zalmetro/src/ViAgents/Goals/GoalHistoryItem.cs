/*
 * Tracks one run of a Goal for an agent and moves it through GoalState values. Execute starts a
 * background thread that marks the goal Executing, builds a plan from the goal's action and runs
 * it with the agent's cancellation token. The plan and GoalManager then report back through
 * Success, Error, Suspend, Abort, Aborted, Expire, Resume or Stop. Each change to state, time or
 * retries raises PropertyChanged, possibly on the background thread. Start and finish times come
 * from the static ViAgentState.Time clock.
 */
namespace Zalmetro.ViAgents.Goals {
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;

    using SLog;

    using Zalmetro.Ei;
    using Zalmetro.ViAgents.Plans;

    #endregion

    public class GoalHistoryItem : INotifyPropertyChanged {

        #region Static Fields

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #endregion

        #region Fields

        private GoalState                       _state;

        private DateTime                        _startTime;

        private DateTime                        _finishTime;

        private short                           _retries;

        private Thread                          _goalThread;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// maxRetries sets how many Error calls it takes to turn the goal Failed; GoalManager
        /// passes 2.
        /// </summary>
        public GoalHistoryItem( ViAgentState state, Goal goal, short maxRetries = 2 ) {
            AgentState = state;
            Goal         = goal;
            MaxRetries   = maxRetries;
            State        = GoalState.Ready;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        ///     Property changed event for ev. databinding
        /// </summary>
        public event PropertyChangedEventHandler   PropertyChanged;

        #endregion

        #region Public Properties

        public ViAgentState     AgentState{ get; private set; }
        
        public Goal             Goal { get; private set; }

        public short            MaxRetries { get; set; }

        #endregion

        #region Properties

        /// <summary>
        ///     The goal-state
        /// </summary>
        public GoalState        State {
            get { return _state; }
            private set {
                _state = value;
                OnPropertyChanged( "State" );
            }
        }

        #endregion

        /// <summary>
        ///     Time the goal was (is) started
        /// </summary>
        public DateTime         StartTime {
            get { return _startTime; }
            private set {
                _startTime = value;
                OnPropertyChanged( "StartTime" );
            }
        }

        /// <summary>
        ///     Time the goal reached success, aborted, failed state
        /// </summary>
        public DateTime         FinishTime {
            get { return _finishTime; }
            private set {
                _finishTime = value;
                OnPropertyChanged( "FinishTime" );
            }
        }

        /// <summary>
        ///     Current Error count of this goal
        /// </summary>
        public short            Retries {
            get { return _retries; }
            private set {
                _retries = value;
                OnPropertyChanged( "Retries" );
            }
        }

        #region Public Methods and Operators

        /// <summary>
        /// Returns false without starting anything when the item is Failed or is a finished OneTime
        /// goal. Otherwise it returns true as soon as the thread starts, before the plan has run,
        /// so true does not mean success. A Repeat goal in Finished state runs again.
        /// </summary>
        public bool Execute() {

            //set to failed...
            if ( State == GoalState.Failed ) {
                return false;
            }

            // already done one time goal...
            if ( State == GoalState.Finished && Goal.GoalType == Goal.GoalTypes.OneTime ) {
                return false;
            }

            var thread = new Thread(ExecuteGoal){ IsBackground = true };
            thread.Start();

            return true;
        }

        #endregion

        /// <summary>
        ///     Does the goal-job...
        /// </summary>
        private void ExecuteGoal() {
            Log.Info(
                     "'{0}' is starting goal '{1}' [{2}/{3}] in state {4}", 
                     AgentState.Agent.Name, 
                     Goal, 
                     Retries, 
                     MaxRetries, 
                     State
                    );

            // These are set before the plan is built, so GoalManager sees Executing while planning
            // and the plan are under way.
            State     = GoalState.Executing;
            StartTime = ViAgentState.Time;

            ViAgentPlan plan = null;
            // CreatePlan throws InvalidOperationException when First finds no matching scene, arc
            // or message, and IndexOutOfRangeException when the action has no dot. Both cases end
            // as a null plan, which counts as one Error.
            try {
                plan = CreatePlan(); // create action plan
            }
            catch ( InvalidOperationException ) {
            }
            catch ( IndexOutOfRangeException ) {
            }

            if ( plan == null ) {
                Error( "Plan does not exist!" );
                return;
            }

            // The token comes from the agent state, so it is shared by every goal of that agent.
            plan.Execute( AgentState.CancellationTokenSource.Token );
        }

        private ViAgentPlan CreatePlan() {
            // Planning starts from the current scene state, or from AgentState.Position when
            // SceneState is null.
            IInstitutionElement element = 
                AgentState.SceneState == null ? AgentState.Position : AgentState.SceneState.CurrentState;

        // gets parsed action string 
                string       parsedString = Goal.Action;

            // Split name from action
            string protocolName = parsedString.Split( '.' )[0];
            // Action must read protocol.message: for "Shop.buy", protocolName is "Shop" and
            // messageName is "buy". Text after a second dot is ignored.
            string messageName  = parsedString.Split( '.' )[1];

            // finds the first (and hopefully only!) scene protocol 
          Scene        scene        = AgentState.ElectronicInstitution.MainPs.Scenes.First( w => w.SceneProtocol != null && w.SceneProtocol.Name == protocolName );

            // get scene arc containing the message

            SceneArc      arc           = scene.SceneProtocol.Arcs.First( w => w.HasMessage( messageName ) );

        SceneArc.MessageDefinition message = arc.Messages.First( w => w.FunctionName == messageName );

            ViAgentPlanCreator creator = new ViAgentPlanCreator(this, element, message);

            // The as cast yields null when Create returns some other type, and ExecuteGoal then
            // reports that as an Error.
            return creator.Create() as ViAgentPlan;
        }

        /// <summary>
        /// Each call adds one retry. With MaxRetries 2, the first Error suspends the goal with
        /// Retries 1; the second marks it Failed and sets FinishTime.
        /// </summary>
        public void Error( string message ) {

            Retries++;

            if ( Retries == MaxRetries ) {
                State     = GoalState.Failed;
                FinishTime = ViAgentState.Time;
                
                Log.Warn(
                         "{0}'s goal '{1}' failed after '{2}' retries: {3}",
                         AgentState.Agent.Name,
                         Goal, 
                         Retries, 
                         message
                        );
            }
            else {
                Suspend( message );
            }
        }

        /// <summary>
        /// Marks the goal Finished; GoalSuccessPlanItem calls this when its plan reaches that step.
        /// </summary>
        public void Success() {

            Log.Info( "{0}'s goal '{1}' succesfully finished", AgentState.Agent.Name, Goal );

            State        = GoalState.Finished;
            FinishTime = ViAgentState.Time;
        }

        public void Expire() {

            Log.Info( "Goal '{0}' expired ", Goal );
            State        = GoalState.Expired;
            FinishTime = ViAgentState.Time;
        }

        /// <summary>
        /// Suspended keeps Retries and StartTime. On its next pass GoalManager marks a suspended
        /// current goal Aborted, and it may then run the same item again with its retry count
        /// intact.
        /// </summary>
        public void Suspend(string message) {

            Log.Info( "{0}'s goal '{1}' suspended: {2}", AgentState.Agent.Name, Goal, message );
            State         = GoalState.Suspended;
        }

        /// <summary>
        /// Aborting only records the request and cancels nothing itself; Aborted records the end.
        /// </summary>
        public void Abort() {
            State = GoalState.Aborting;
            Log.Info( "{0}'s goal '{1}' is aborting", AgentState.Agent.Name, Goal );
        }

        public void Aborted() {
            Log.Info( "{0}'s goal '{1}' aborted", AgentState.Agent.Name, Goal );
            State = GoalState.Aborted;
        }

        /// <summary>
        /// Resets the state to Ready but keeps Retries, so earlier errors still count toward
        /// MaxRetries.
        /// </summary>
        public void Resume() {
            Log.Info( "Goal '{0}' resumed and waiting to be executed", Goal );
            State     = GoalState.Ready;
        }

        /// <summary>
        /// Inside the goal's window the goal counts as Finished and gets a FinishTime; outside it,
        /// the goal is only Suspended and gets no FinishTime.
        /// </summary>
        public void Stop() {

            // Uses the shared simulated clock, like the rest of the goal.
            if ( Goal.CheckTime( ViAgentState.Time ) ) {
                Log.Info( "'Goal '{0}' stopped ", this );
                State        = GoalState.Finished;
                FinishTime = ViAgentState.Time;
            }
            else {
                // Only reached when the time window is not active.
                State         = GoalState.Suspended;
            }
        }

        public override string ToString() {
            return Goal.ToString();
        }

        #region Methods

        /// <summary>
        /// Copying the handler to a local means a subscriber that leaves between the null test and
        /// the call cannot cause a null reference.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if ( handler != null ) {
                handler( this, new PropertyChangedEventArgs( name ) );
            }
        }

        #endregion
    }

}
