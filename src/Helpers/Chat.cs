/*
 * Wraps ChatManager so the toolbox can send server messages to all players or to one player. Most
 * overloads put the green "[WelbetoToolbox]: " prefix in front of the message. The overloads that
 * take the message string first send it as given. The overloads that take the User first join
 * several string parts before sending. The Conf helpers report a change of module or property in
 * two places: a colored chat line to the user and a plain line to the console and log.
 * SendPlayerAsync waits before it sends.
 */
using Eco.Gameplay.Players;
using Eco.Gameplay.Systems.Chat;
using Eco.Shared.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Eco.Welbeto.Helpers
{
    public class Chat
    {
        public static void SendAll(string message)
        {
            // The prefix and message are localized together as one string before broadcasting with
            // the Internal category.
            ChatManager.ServerMessageToAll(Textual.Localize("<color=#50C878>[WelbetoToolbox]: </color>" + message), DefaultChatTags.General, MessageCategory.Internal);
        }

        public static void SendAll(string message, DefaultChatTags tag)
        {
            ChatManager.ServerMessageToAll(Textual.Localize("<color=#50C878>[WelbetoToolbox]: </color>" + message), tag, MessageCategory.Internal);
        }

        /// <summary>
        /// The string-first overloads send the message exactly as given, with no prefix, and
        /// default to the General tag.
        /// </summary>
        public static void SendPlayer(string message, User user)
        {
            ChatManager.ServerMessageToPlayerLocStr(message, user, DefaultChatTags.General, MessageCategory.Internal);
        }

        public static void SendPlayer(string message, User user, MessageCategory category)
        {
            ChatManager.ServerMessageToPlayerLocStr(message, user, DefaultChatTags.General, category);
        }

        public static void SendPlayer(string message, User user, MessageCategory category, DefaultChatTags tag)
        {
            ChatManager.ServerMessageToPlayerLocStr(message, user, tag, category);
        }

        public static void SendPlayer(User user, params string[] message)
        {
            // The parts are joined with an empty separator, so any spacing between them must come
            // from the callers.
            ChatManager.ServerMessageToPlayerLocStr("<color=#50C878>[WelbetoToolbox]: </color>" + string.Join("", message), user, DefaultChatTags.General, MessageCategory.Internal);
        }

        public static void SendPlayer(User user, List<string> message)
        {
            ChatManager.ServerMessageToPlayerLocStr("<color=#50C878>[WelbetoToolbox]: </color>" + string.Concat(message), user, DefaultChatTags.General, MessageCategory.Internal);
        }

        public static void SendPlayer(User user, List<string> message, DefaultChatTags tag, MessageCategory category)
        {
            ChatManager.ServerMessageToPlayerLocStr("<color=#50C878>[WelbetoToolbox]: </color>" + string.Concat(message), user, tag, category);
        }

        public static void SendPlayerConf(User user, params string[] message)
        {
            ChatManager.ServerMessageToPlayerLocStr("<color=#50C878>[WelbetoToolbox]: </color>" + string.Join("", message), user, DefaultChatTags.General, MessageCategory.Internal);
        }

        /// <summary>
        /// Since message is a params array after the optional tag and category, a caller who wants
        /// custom text with the defaults must still pass tag and category by position or name.
        /// </summary>
        public static void SendPlayerConf(User user, DefaultChatTags tag = DefaultChatTags.General, MessageCategory category = MessageCategory.Internal, params string[] message)
        {
            ChatManager.ServerMessageToPlayerLocStr("<color=#50C878>[WelbetoToolbox]: </color>" + string.Join("", message), user, tag, category);
        }

        public static void SendPlayerConf(bool important, User user, params string[] message)
        {
            MessageCategory category = MessageCategory.Internal;
            string msg = "<color=#50C878>[WelbetoToolbox]: </color>" + string.Join("", message);
            // An important message is sent in the Encyclopedia category instead of Internal.
            // Everything else matches the plain params overload.
            if (important) category = MessageCategory.Encyclopedia;
            ChatManager.ServerMessageToPlayerLocStr(msg, user, DefaultChatTags.General, category);
        }

        public static void SendAllConf(params string[] message)
        {
            ChatManager.ServerMessageToAll(Textual.Localize("<color=#50C878>[WelbetoToolbox]: </color>" + string.Join("", message)), DefaultChatTags.General, MessageCategory.Internal);
        }

        public static void SendPlayerConfModuleStatus(User user, string moduleName, bool enableDisable)
        {
            // The yellow color tags are passed as format arguments, so the localized template has
            // none. The chat line reads, for example, "You have <yellow>enabled</yellow>
            // <yellow>Foo</yellow> module.".
            var playerch = Textual.LocalizeFormat("You have {0}{1}{2} {3}{4}{5} module.",
                                                   "<color=yellow>", Textual.EnabledDisabledText(enableDisable), "</color>",
                                                   "<color=yellow>", moduleName, "</color>");

            // The console version leaves out the color tags and localizes the enabled or disabled
            // word on its own.
            var consoleLog = Textual.LocalizeFormat("You have {0} {1}.", 
                                                     Textual.LocalizeStr(Textual.EnabledDisabledText(enableDisable)),
                                                     moduleName);

            Textual.WriteLine(consoleLog, true, Log.LogType.Info);

            SendPlayerConf(user, playerch);
        }

        public static void SendPlayerConfProperty(User user, string propertyName, bool enableDisable)
        {
            var playerch = Textual.LocalizeFormat("You have set property: {0}{1}{2} to {3}{4}{5}", 
                                                   "<color=yellow>", propertyName, "</color>", 
                                                   "<color=yellow>", Textual.EnabledDisabledText(enableDisable), "</color>");

            var consoleLog = Textual.LocalizeFormat("You have set property: {0} to {1}.", propertyName, Textual.LocalizeStr(Textual.EnabledDisabledText(enableDisable)));

            SendPlayerConf(user, playerch);

            Textual.WriteLine(consoleLog, true, Log.LogType.Info);
        }

        public static void SendPlayerConfPropertySet(User user, string propertyName, string setting)
        {
            var playerch = Textual.LocalizeFormat("You have set property: {0}{1}{2} to {3}{4}{5}", 
                                                   "<color=yellow>", propertyName, "</color>", 
                                                    "<color=yellow>", setting, "</color>");

            // The console line names the user who changed the setting, which the boolean variant
            // above leaves out.
            var consoleLog = Textual.LocalizeFormat("{0} has set property: {1} to {2}.", user.Name, propertyName, setting);

            SendPlayerConf(user, playerch);

            Textual.WriteLine(consoleLog, true, Log.LogType.Info);
        }

        //Waits for waitTime before sending the message.
        public static async Task SendPlayerAsync(User targetUser, string msg, int waitTime)
        {
            // waitTime is in milliseconds. The online check runs after the delay, so a player who
            // logs out while it waits gets nothing.
            await Task.Delay(waitTime);
            if (Helpers.Player.IsOnline(targetUser))
            {
                try
                {
                    Chat.SendPlayer(msg, targetUser);
                }
                catch (System.Exception)
                {
                    // Any failure to send is reported as the player being offline, under the
                    // command name "SendPlayerDelayed".
                    Errors.ErrorPlayerNotOnline(targetUser, "SendPlayerDelayed");
                }
            }
        }
    }
}
