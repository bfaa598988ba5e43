/*
 * Launches a simulated agent: it gives the agent a random name suffix and asks the provider for a
 * simulation controller. The avatar data is not used.
 */
using SLog;
using System;
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public class SimulationAgentLauncher : IAgentRunner
    {
        private IControllerProvider _controllerProvider;

        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public SimulationAgentLauncher(IControllerProvider controllerProvider)
        {
            _controllerProvider = controllerProvider;
        }
            

        public AgentController CreateRunAgent(ViAgent agent, AvatarData avatarData)
        {

            // Only the agent is checked. A null agent logs a warning and returns null.
            if (agent == null)
            {
                Log.Warn("Unable to launch agent, configuration incomplete! ");
                return null;
            }
            // Keeps the text before the first underscore, so relaunching does not stack suffixes:
            // "Bob_123" becomes "Bob", then "Bob_" plus a new random number.
            var originalName = agent.Name.Split('_')[0];

            agent.Name = originalName + "_" + new Random().Next(int.MaxValue);
            
            return _controllerProvider.GetSimulationController(agent);

        }

    }
}
