using System.Threading;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Genetics;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    /// <summary>
    /// Controller for an agent with no real avatar; it always reports itself connected.
    /// </summary>
    public class SimulationController : AgentController
    {
        private AutoResetEvent _wait;
        private bool _paused;

        public SimulationController(ViAgent agent)
            : base(agent, null)
        {
            Agent = agent;
            // Server -1 marks this avatar as not belonging to any server.
            Avatar = new AvatarData { Server = -1, UserName = Agent.Name };
            ActivityFinder = new SimulationActivityFinder(this);
            
            _wait = new AutoResetEvent(false);

        }
     
        public override void StopMovement()
        {
        }

        public override bool IsConnected
        {
            get { return true; }
        }

        /// <summary>
        /// Clears the pause flag and releases one waiter on the auto-reset event.
        /// </summary>
        void TimerStarted(TimeKeeper obj)
        {
            _paused = false;
            _wait.Set();
        }

        void TimerPaused(TimeKeeper obj)
        {
            _paused = true;
        }
    }
}
