/*
 * Tells whether a user is currently online, from the user's own flag.
 */
using Eco.Gameplay.Players;

namespace Eco.Welbeto.Helpers
{
    public class Player
    {
        public static bool IsOnline(User user)
        {
            return user.IsOnline;
        }
    }
}
