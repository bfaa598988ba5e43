/*
 * Plugin contract; PluginFactory runs Init and Activate across all discovered plugins.
 */
namespace Zalmetro.ConnectionServer.Plugins
{
    public interface IPlugin
    {
        void Init();
        void Activate();
    }
}
