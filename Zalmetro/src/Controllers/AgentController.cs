/*
 * Binds one agent to an avatar. Start builds one ViAgentState per role from the connection
 * server's institution states, then joins the federation and each institution. If some role has
 * goals and a TimeKeeper is given, it also starts a one-second timer whose Think pass asks every
 * state's goal manager to check its goals against the shared simulated clock. Stop aborts current
 * goals, cancels each state's token, stops that timer and the sender, and detaches the handlers
 * from the TimeKeeper. Subclasses supply connection, appearance and movement, and raise position,
 * sighting, path and status events through the On... methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Timers;
using SLog;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Genetics;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public abstract class AgentController : AgentControllerBase
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        public event Action<AgentController, Point3d> PositionChanged;
        public event Action<AgentController, string, Point3d[]> ObjectSpotted;
        public event Action<AgentController, Point3d[]> PathGenerated;
        public event Action<AgentController> PathError;
        public event Action<AgentController> PathFinished;
        public event Action<AgentController, string> StatusChanged;
        private const int TimeOut = 10000;
        private TimeKeeper _timer;
        private Timer _agentTimer;

        /// <summary>
        /// Implementations may receive a null location and sim name; the parameters default to
        /// null.
        /// </summary>
        public abstract bool Connect(Point3d location = null, string simName = null, bool teleportHome = false);

        public abstract bool Disconnect();

        public abstract bool IsConnected { get; }

        public abstract Gene[] GetAppearance();

        public abstract bool SetAppearance(Gene[] genes, bool persist);

        public abstract void SetOutfit(List<AppearanceItem> outfit);

        public abstract void StopMovement();

        public static Rectangle SearchArea { get; set; }

        public Point WorldPosition { get; set; }

        public void OverrideTimer()
        {
        }

        public AgentController(ViAgents.ViAgent agent, AvatarData avatar)
        {
            Agent = agent;
            Avatar = avatar;
        }

        public ViAgent ViAgent
        {
            get { return Agent as ViAgent; }
        }

        public Environment Environment { get; set; }
        public ActivityFinderBase ActivityFinder { get; set; }

        public int AgentId
        {
            get { return Avatar.Id; }
        }

        /// <summary>
        /// ActivityFinder must be set before this is called, because its Environment is assigned
        /// before any check. Returns false on the first failed step; a true result means the states
        /// were built and every join succeeded.
        /// </summary>
        public virtual bool Start(Environment environment, List<ViAgents.ViAgentRole> roles, TimeKeeper timer)
        {
            Environment = environment;
            ActivityFinder.Environment = environment;
            // Clearing first means a second Start rebuilds the states instead of adding to those
            // of an earlier run.
            Agent.States.Clear();
            // Failing here leaves Environment assigned and States empty, so nothing has been
            // joined yet.
            if (CausalConnectionServer.EiStates.Count == 0)
            {
                Log.Error("Please start institution first!");
                return false;
            }
            var hasGoals = false;
            foreach (var agRole in roles)
            {
                // Each state is seeded from the connection server's state for the role's
                // institution, looked up by that institution's name.
                var state = new ViAgentState(CausalConnectionServer.EiStates[agRole.ElectronicInstitution.Name])
                {
                    Goals = agRole.AllGoals,
                    Role = agRole.Role,
                    Agent = Agent,
                    CancellationTokenSource = new System.Threading.CancellationTokenSource(),
                    ActivityFinder = ActivityFinder,
                    Culture = new Culture()
                };

                // Set initial values of agent state
                foreach (var prop in agRole.Role.AllProperties)
                {
                    state.SetProperty(prop.Name, prop.Value.Clone());
                }

                // One role with at least one goal is enough to enable goal checking; roles with no
                // goals still get a state and join their institution.
                if (agRole.AllGoals.Count > 0)
                {
                    hasGoals = true;
                }

                Agent.States.Add(state);
            }

            // The federation is joined once, before any institution.
            if (!Agent.JoinFederation().IsOk)
            {
                Log.Error("Joining federation failed", Agent.Name);
                return false;
            }

            foreach (var state in Agent.States)
            {
                // Institutions are joined in the order of States. On a failure the method returns
                // at once, and institutions joined earlier are not left here.
                if (!Agent.JoinInstitution(state).IsOk)
                {
                    Log.Error("Joining institution '{0}' failed", state.ElectronicInstitution.Name);
                    return false;
                }
            }

            if (hasGoals)
            {
                // With goals but no TimeKeeper, no agent timer is created, so goals are never
                // checked by Think.
                if (timer != null)
                {
                    _timer = timer;
                    // The -= in the pairs after these lines undoes one +=, so each call leaves each
                    // handler attached once more than before: once on a timer that had none.
                    _timer.Started += TimerStarted;
                    _timer.Paused += TimerPaused;
                    timer.Paused -= TimerPaused;
                    timer.Paused += TimerPaused;
                    timer.Started -= TimerStarted;
                    timer.Started += TimerStarted;
                    // This timer ticks every 1000 ms of real time, independently of the
                    // TimeKeeper's own interval, and raises Elapsed on thread-pool threads.
                    _agentTimer = new Timer { AutoReset = true, Interval = 1000 };
                    _agentTimer.Elapsed += Think;
                    _agentTimer.Start();
                }
            }
            else
            {
                Log.Info("Agent '{0}' has no goals, starting in full manual mode", Agent.Name);
            }

            return true;
        }

        /// <summary>
        /// Passes the TimeKeeper's simulated CurrentTime, not wall time, so goals follow the speed
        /// set on the clock. Each element of States is cast to ViAgentState by the foreach.
        /// </summary>
        private void Think(object sender, ElapsedEventArgs e)
        {
            foreach (ViAgentState state in Agent.States)
            {
                state.GoalManager.CheckGoals(_timer.CurrentTime);
            }
        }

        /// <summary>
        /// Has an empty body, as does TimerStarted; Start attaches these handlers and Stop detaches
        /// them.
        /// </summary>
        private void TimerPaused(TimeKeeper obj)
        {
        }

        private void TimerStarted(TimeKeeper obj)
        {
        }

        /// <summary>
        /// Only states that are ViAgentState have their current goal aborted and their token
        /// cancelled. Each call removes one attachment of each TimeKeeper handler.
        /// </summary>
        public void Stop()
        {
            foreach (var state in Agent.States)
            {
                if (state is ViAgentState)
                {
                    var vistate = (ViAgentState) state;
                    if (vistate.GoalManager.CurrentGoal != null)
                    {
                        vistate.GoalManager.CurrentGoal.Abort();
                    }
                    vistate.CancellationTokenSource.Cancel();
                }
            }

            // The agent timer is null when Start created none, either because no role had goals or
            // because no TimeKeeper was given.
            if (_agentTimer !=null) _agentTimer.Stop();
            Agent.StopSender();
            if (_timer == null) return;
            _timer.Paused -= TimerPaused;
            _timer.Started -= TimerStarted;
        }

        public void DisableTimer()
        {
        }

        /// <summary>
        /// Each On... method raises its event on the caller's thread and does nothing when there
        /// are no subscribers.
        /// </summary>
        public void OnPositionChanged(Point3d point)
        {
            if (PositionChanged != null)
            {
                PositionChanged(this, point);
            }
        }

        public void OnObjectSpotted(string id, Point3d[] bounds)
        {
            if (ObjectSpotted != null)
            {
                ObjectSpotted(this, id, bounds);
            }
        }

        public void OnPathGenerated(Point3d[] path)
        {
            if (PathGenerated != null)
            {
                PathGenerated(this, path);
            }
        }

        public void OnPathError()
        {
            if (PathError != null)
            {
                PathError(this);
            }
        }

        public void OnPathFinished()
        {
            if (PathFinished != null)
            {
                PathFinished(this);
            }
        }

        public void OnStatusChanged(string status)
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, status);
            }
        }
    }
}
