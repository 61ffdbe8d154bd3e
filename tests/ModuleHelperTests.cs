using Eco.Gameplay.Players;
using Eco.Welbeto.Helpers;
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Eco.Welbeto.Tests
{
    public class ModuleHelperTests
    {
        /// <summary>
        /// The prefix the helpers put before chat text. It differs from the plain console tag.
        /// </summary>
        private const string prefix = "<color=#50C878>[WelbetoToolbox]: </color>";

        [Fact]
        public void Chat_ReachesAllOrTheOneUser()
        {
            var ann = new User("Ann", true);
            var bob = new User("Bob", true);

            string output = Server.Capture(() =>
            {
                Chat.SendAll("hello all");
                Chat.SendPlayer("raw", ann, Shared.Services.MessageCategory.InfoBox);
                Chat.SendPlayerConf(true, ann, "important");
                Chat.SendPlayerConfModuleStatus(ann, "Mod", true);

                // Both sends are delayed by 200, and Bob goes offline before they go out, so only
                // Ann's message reaches chat. Waiting on both tasks keeps the capture open until
                // they finish.
                Task sent = Chat.SendPlayerAsync(ann, "later", 200);
                Task dropped = Chat.SendPlayerAsync(bob, "never", 200);
                bob.Client = null;
                Task.WaitAll(sent, dropped);
            });

            Assert.Contains("[Chat to all | General | Internal] " + prefix + "hello all", output);
            Assert.Contains("[Chat to Ann | General | InfoBox] raw", output);
            Assert.Contains("[Chat to Ann | General | Encyclopedia] " + prefix + "important", output);
            // A module status message goes to chat with yellow highlights, and it also goes to the
            // console and the Info log without markup.
            Assert.Contains("[Chat to Ann | General | Internal] " + prefix + "You have <color=yellow>enabled</color> <color=yellow>Mod</color> module.", output);
            Assert.Contains("[WelbetoToolbox] You have enabled Mod.", output);
            Assert.Contains("Info|You have enabled Mod.", Server.log.Logs);
            Assert.Contains("[Chat to Ann | General | Internal] later", output);
            Assert.DoesNotContain("never", output);
        }

        [Fact]
        public void Errors_ChatOnlyToOnlineUsersAndLogConsoleErrors()
        {
            var ann = new User("Ann", true);
            var bob = new User("Bob", false);

            string output = Server.Capture(() =>
            {
                Errors.ErrorSavingData(ann, "/save");
                // Bob is offline, so his error reaches the console and the log but never chat.
                Errors.ErrorUnableModule(bob, "/module", false, "Mod", new Exception("boom"));
                Errors.ErrorConsoleLoadingData("cfg.json", new Exception("bad json"));
            });

            Assert.Contains("While executing /save by Ann there was an error.", output);
            Assert.Contains("[Chat to Ann | General | InfoBox] " + prefix + "There was an error while saving data.", output);
            Assert.Contains("While executing /module by Bob there was an error.", output);
            Assert.DoesNotContain("[Chat to Bob", output);
            // Only the start of the Unable message and the module name at its end are fixed here.
            Assert.Contains(Server.log.Logs, l => l.StartsWith("Error|Unable to ") && l.EndsWith(" Mod"));
            Assert.Contains("Error|boom", Server.log.Logs);
            Assert.Contains("There was an error loading data from your config files: cfg.json", output);
            Assert.Contains("Error|Error message:  bad json", Server.log.Logs);
        }

        [Fact]
        public void ConfirmBox_ReturnsThePlayersAnswer()
        {
            var ann = new User("Ann", true);
            var stdin = Console.In;
            Console.SetIn(new StringReader("y\nn\n"));
            try
            {
                string output = Server.Capture(() =>
                {
                    Assert.True(Awaitable.ConfirmBoxAsync(ann, $"Remove {3} items?").Result);
                    Assert.False(Awaitable.ConfirmBoxAsync(ann, $"Remove {4} items?").Result);
                });
                Assert.Contains("[RPC to Ann] PopupConfirmBox: Ann Remove 3 items? (y/n)", output);
            }
            finally { Console.SetIn(stdin); }
        }

        [Fact]
        public void Display_ColumnsAndModuleWelcome()
        {
            // A short first column is padded with tabs, and a 40-character one gets none. The
            // second column is always followed by two tabs.
            Assert.Equal("Name\t\t\tValue\t\t", Display.TextColumnIdent("Name", 2, "Value"));
            Assert.Equal(new string('x', 40) + "Value\t\t", Display.TextColumnIdent(new string('x', 40), 2, "Value"));

            string output = Server.Capture(() => Display.ModuleWelcome("Mod", "Logs/Mod"));
            Assert.Contains("[WelbetoToolbox] Mod is enabled. Logs available in Logs/Mod", output);
            Assert.Contains(Server.log.Logs, l => l.StartsWith("Info|Mod is enabled."));

            // With a case-ignoring comparison, TOOL is found inside WelbetoToolbox.
            Assert.True(Extensions.Contains("WelbetoToolbox", "TOOL", StringComparison.OrdinalIgnoreCase));
        }
    }
}
