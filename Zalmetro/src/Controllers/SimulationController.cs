/*
 * Agent controller for a simulated agent with no server behind it. Connection calls always
 * succeed, and the appearance lives in the agent's chromosome. The position comes from a
 * SimulationActivityFinder, which reports back through OnPositionChanged. Once Start is given a
 * timer, the clock's Paused and Started events drive Pause and Resume. Both of these pass through
 * to the activity finder, so lookups block while the clock is paused.
 */
using System.Collections.Generic;
using System.Threading;
using Zalmetro.Common;
using Zalmetro.ConnectionServer;
using Zalmetro.Genetics;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public class SimulationController : AgentController
    {
        private AutoResetEvent _wait;
        private bool _paused;

        public SimulationController(ViAgent agent)
            : base(agent, null)
        {
            Agent = agent;
            // The avatar data is built locally, with Server -1 and the agent's name as user name.
            Avatar = new AvatarData { Server = -1, UserName = Agent.Name };
            ActivityFinder = new SimulationActivityFinder(this);
            
            // Starts unsignalled. TimerStarted sets it, which releases one waiter for each Set.
            _wait = new AutoResetEvent(false);

        }
     
        public override void StopMovement()
        {
        }

        public override bool IsConnected
        {
            get { return true; }
        }

        public override bool Connect(Point3d location = null, string simName = null, bool teleportHome = false)
        {
            return true;
        }

        public override bool Disconnect()
        {
            return true;
        }

        /// <summary>
        /// The appearance of a simulated agent is the genes of its chromosome.
        /// </summary>
        public override Gene[] GetAppearance()
        {
            return ViAgent.Chromosome.Genes.ToArray();
        }

        public override bool SetAppearance(Gene[] genes, bool persist)
        {
            // Replaces the chromosome's genes. The persist flag is ignored, and the call always
            // reports success.
            ViAgent.Chromosome.SetChromosome(genes);
            return true;
        }

        public override void SetOutfit(List<AppearanceItem> outfit)
        {
            ViAgent.Outfit = outfit;
        }

        /// <summary>
        /// The simulated clock pauses and resumes this agent's activity lookups.
        /// </summary>
        public override bool Start(Environment environment, List<ViAgentRole> roles, TimeKeeper timer)
        {
            if (timer != null)
            {
                // Each Start with a timer adds these two handlers. With a null timer, pausing
                // happens only through direct Pause and Resume calls.
                timer.Paused += w => Pause();
                timer.Started += w => Resume();
            }
            return base.Start(environment, roles, timer);
        }

        public override void Pause()
        {
            // Sets the paused flag, then resets the finder's event so the next FindActivity
            // blocks.
            TimerPaused(null);
            ActivityFinder.Pause();
        }

        public override void Resume()
        {
            TimerStarted(null);
            ActivityFinder.Resume();
        }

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
