/*
 * Supplies an agent controller, either for given avatar data or, for simulation, for a given
 * agent.
 */
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public interface IControllerProvider
    {
        AgentController GetAvatarController(AvatarData avatar);

        AgentController GetSimulationController(ViAgent agent);

    }
}
