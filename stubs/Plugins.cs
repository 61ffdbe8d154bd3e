// Stand-in for the game server's plug-in API (Eco.Core): the interfaces that the server
// looks for on a plug-in class and the task that it hands to Initialize.
namespace Eco.Core.Plugins.Interfaces
{
    public interface IModKitPlugin
    {
        string GetStatus();
    }

    public interface IServerPlugin
    {
    }

    public interface IInitializablePlugin
    {
        void Initialize(Eco.Core.Utils.TimedTask timer);
    }
}

namespace Eco.Core.Utils
{
    public class TimedTask
    {
    }
}
