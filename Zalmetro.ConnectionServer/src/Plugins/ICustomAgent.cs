/*
 * Plugin contract through which AgentFactory obtains agent instances.
 */
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plugins
{
    public interface ICustomAgent
    {
        EiAgent GetInstance();
    }
}
