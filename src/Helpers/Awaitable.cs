/*
 * Sends a PopupConfirmBox RPC with the localized message to the user's client and awaits the
 * client's bool reply to the confirm box.
 */
using System.Threading.Tasks;
using Eco.Gameplay.Messaging.Networking;
using Eco.Shared.Localization;

namespace Eco.Welbeto.Helpers
{
    public class Awaitable
    {
        public static async Task<bool> ConfirmBoxAsync(Eco.Gameplay.Players.User targetUser, System.FormattableString msg)
        {
            return await Eco.Shared.Networking.NetObjectExtensions.RPCAsync<bool>(targetUser.Client, "PopupConfirmBox", targetUser.Client, Localizer.Do(msg));
        }
    }
}
