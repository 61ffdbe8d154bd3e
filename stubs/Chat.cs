// Stand-in for the game server's chat (Eco.Gameplay.Systems.Chat, Eco.Shared.Services): a
// message is delivered by writing one console line naming whom it goes to, its tag, its
// category and its text.
using System;
using Eco.Gameplay.Players;
using Eco.Shared.Services;

namespace Eco.Shared.Services
{
    public enum DefaultChatTags
    {
        General
    }

    public enum MessageCategory
    {
        Internal,
        InfoBox,
        Encyclopedia
    }
}

namespace Eco.Gameplay.Systems.Chat
{
    public static class ChatManager
    {
        public static void ServerMessageToAll(string message, DefaultChatTags tag, MessageCategory category)
        {
            Deliver("all", message, tag, category);
        }

        public static void ServerMessageToPlayerLocStr(string message, IUser user, DefaultChatTags tag, MessageCategory category)
        {
            Deliver(user.Name, message, tag, category);
        }

        private static void Deliver(string to, string message, DefaultChatTags tag, MessageCategory category)
        {
            Console.WriteLine("[Chat to " + to + " | " + tag + " | " + category + "] " + message);
        }
    }
}
