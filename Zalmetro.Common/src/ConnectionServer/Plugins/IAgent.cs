/*
 * Declares an agent contract whose members return agent instances, one overload taking a file
 * path.
 */
namespace Zalmetro.ConnectionServer.Plugins
{
    public interface IAgent
    {
        IAgent GetInstance();
        IAgent GetInstance(string filePath);
    }
}
