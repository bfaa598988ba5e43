/*
 * Launches an agent into an existing avatar. It gets the avatar's controller from the provider and
 * gives up unless that controller is connected. It then attaches the agent, applies the agent's
 * chromosome as its appearance and renames the agent with a numeric suffix.
 */
using SLog;
using System;
using System.Linq;
using Zalmetro.ConnectionServer;
using Zalmetro.Genetics;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public class ViAgentLauncher : IAgentRunner
    {
        private IControllerProvider _controllerProvider;
        
        private Logger Log = LogManager.GetCurrentClassLogger();
        
        public ViAgentLauncher(IControllerProvider controllerProvider)
        {
            _controllerProvider = controllerProvider;
        }

        public AgentController CreateRunAgent(ViAgent agent, AvatarData avatarData)
        {

            // Both inputs are required. If either is null, a warning is logged and null is
            // returned.
            if (agent == null || avatarData == null)
            {
                Log.Warn("Unable to launch agent '{0}' with avatar '{1}', configuration incomplete!", agent, avatarData);
                return null;
            }
            

            var controller = _controllerProvider.GetAvatarController(avatarData);
            // An unconnected avatar logs an error and returns null, leaving the agent unattached.
            if (!controller.IsConnected)
            {
                Log.Error("Avatar '{0}' is not connected!", controller.Avatar.UserName);
                return null;
            }
            controller.Agent = agent;

            // Appearance is sent only when the chromosome exists and has genes, with persist set
            // to false.
            if (agent.Chromosome != null && agent.Chromosome.Genes.Count > 0)
            {
                controller.SetAppearance(agent.Chromosome.Genes.ToArray(), false);
            }

            var originalName = controller.Agent.Name.Split('_')[0];

            // The suffix is the sum of the character codes of the 36-character GUID text, so it
            // lies between 1716 and 3444: "Ann_7" becomes "Ann_" plus that sum. Different GUIDs
            // can give the same sum.
            controller.Agent.Name = originalName + "_" + System.Guid.NewGuid().ToString().Sum(c=>c);
            
            return controller;

        }

    }
}
