using System.Linq;
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    /// <summary>
    /// Gives the agent launchers their controllers: a simulation controller for an agent without
    /// avatar, and for a live avatar the controller of the first registered server that has one.
    /// </summary>
    public class ControllerProvider : IControllerProvider
    {
        public AgentController GetAvatarController(AvatarData avatar)
        {
            return ServerManager.Servers.Select(w => w.GetController(avatar)).OfType<AgentController>().FirstOrDefault();
        }

        public AgentController GetSimulationController(ViAgent agent)
        {
            return new SimulationController(agent);
        }
    }
}
