/*
 * Reports errors in two ways: to the server console and log, and to the player who ran a command.
 * Error is the shared routine for player commands. It logs a header and up to two lines, then
 * sends a chat message if the player is online. ErrorConsole writes up to three red lines, holding
 * the shared console-writer lock when asked to. The helpers in the Common and Console regions only
 * build localized text and pass it to one of these two routines.
 */
using Eco.Gameplay.Players;
using Eco.Welbeto.Helpers;
using Eco.Shared.Services;
using System;
using System.Collections.Generic;

namespace Eco.Welbeto
{
    public class Errors
    {
        #region FnPointer
        /// <summary>
        /// logLine1 gates the header and first log line, so a call with only logLine2 logs that
        /// line without saying which command or user failed.
        /// </summary>
        public static void Error(User user, string cmd, string logLine1 = null, string logLine2 = null, string userMsg1 = null, string userMsg2 = null)
        {
            if (logLine1 != null)
            {
                string text = Textual.LocalizeFormat("While executing {0} by {1} there was an error.", cmd, user.Name);
                Textual.WriteLine(text, true, Log.LogType.Info);
                Textual.WriteLine(logLine1, true, Log.LogType.Error);
            }

            if (logLine2 != null)
            {
                Textual.WriteLine(logLine2, true, Log.LogType.Error);
            }

            // The player sees userMsg1, or logLine1 when userMsg1 is null, followed by userMsg2.
            // Chat.SendPlayer joins these with no separator and adds the toolbox prefix.
            if (Helpers.Player.IsOnline(user) == true)
            {
                List<string> message = new List<string>();

                if (userMsg1 != null) { message.Add(userMsg1); }
                if (userMsg1 == null) { message.Add(logLine1); }
                if (userMsg2 != null) { message.Add(userMsg2); }

                Chat.SendPlayer(user, message, DefaultChatTags.General, MessageCategory.InfoBox);
            }
        }

        /// <summary>
        /// If lockWriteThread is true, the lines are written while holding
        /// Locks.threadConsoleWriterLocker, so they stay together with other locked console output.
        /// Callers that already hold the lock can pass false.
        /// </summary>
        public static void ErrorConsole(string errorTextLine1, string errorTextLine2 = null, string exceptionMessage = null, bool lockWriteThread = false)
        {
            if (lockWriteThread == false)
            {
                if (errorTextLine1 != null)
                {
                    Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.Red, errorTextLine1, Log.LogType.Error);
                }

                if (errorTextLine2 != null)
                {
                    Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.Red, errorTextLine2, Log.LogType.Error);
                }

                if (exceptionMessage != null)
                {
                    // The exception text is printed after a red "Error message" label, which sets
                    // it apart from the two plain red lines.
                    Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.White, Log.LogType.Error, "Error message", ":  ", exceptionMessage);
                }
            }
            else
            {
                // Monitor locks are reentrant, so a caller already inside this lock on the same
                // thread does not block here.
                lock (Locks.threadConsoleWriterLocker)
                {
                    if (errorTextLine1 != null)
                    {
                        Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.Red, errorTextLine1, Log.LogType.Error);
                    }

                    if (errorTextLine2 != null)
                    {
                        Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.Red, errorTextLine2, Log.LogType.Error);
                    }

                    if (exceptionMessage != null)
                    {
                        Textual.WriteLine(true, ConsoleColor.Red, ConsoleColor.White, Log.LogType.Error, "Error message", ":  ", exceptionMessage);
                    }
                }
            }

        }
        #endregion

        #region Common
        public static void ErrorPlayerNotOnline(User user, string cmd)
        {
            string logLine = Textual.LocalizeFormat("Target user {0} is offline.", user.Name);
            // The log line uses the plain name and the chat line uses the user's UI link, so the
            // player gets a clickable name.
            string userMsg = Textual.LocalizeFormat("Target user {0} is offline.", user.UILink());
            Errors.Error(user, cmd, logLine, null, userMsg);
        }

        public static void ErrorSavingData(User user, string cmd)
        {
            string logLine = "There was an error while saving data.";
            Errors.Error(user, cmd, logLine);
        }

        public static void ErrorUnableModule(User user, string cmd, bool enableDisable, string moduleName, Exception ex)
        {
            string logLine = Textual.LocalizeFormat("Unable to {0} {1}", Textual.EnabledDisabledText(enableDisable), moduleName);
            // The exception message becomes the second log line. The player sees only the
            // localized "Unable to ..." line, because no userMsg1 is given.
            Errors.Error(user, cmd, logLine, ex.Message);
        }
        #endregion

        #region Console
        public static void ErrorConsoleSavingData(string file, Exception ex)
        {
            string logLine = Textual.LocalizeFormat("There was an error saving data to your config files: {0}", file);

            // The lock is taken here and ErrorConsole is called with lockWriteThread false, so the
            // whole report is written under one hold of the lock.
            lock (Locks.threadConsoleWriterLocker)
            {
                Errors.ErrorConsole(logLine, null, ex.Message);
            }

        }

        public static void ErrorConsoleLoadingData(string file, Exception ex)
        {
            string logLine = Textual.LocalizeFormat("There was an error loading data from your config files: {0}", file);

            lock (Locks.threadConsoleWriterLocker)
            {
                Errors.ErrorConsole(logLine, null, ex.Message);
            }

        }

        public static void ErrorConsoleCreateDirectory(string dirName, Exception ex)
        {
            string logLine = Textual.LocalizeFormat("Unable to create required folder: {0}", dirName);
            Errors.ErrorConsole(logLine, null, ex.Message);
        }

        public static void ErrorConsoleUnableIPAddress(Exception ex)
        {
            string logLine = Textual.Localize("Unable to obtain IP address from user's connection info.");
            Errors.ErrorConsole(logLine, null, ex.Message);
        }

        public static void ErrorConsoleStartingThread(string threadName, Exception ex)
        {
            string message = Textual.LocalizeFormat("There was an error when starting thread {0}", threadName);
            // Here the exception message goes in as errorTextLine2, so it prints as a plain red
            // line without the "Error message" label, under the lock.
            Errors.ErrorConsole(message, ex.Message, null, true);
        }

        public static void ErrorConsoleElementNameExists(string name)
        {
            string text = Textual.LocalizeFormat("Element with name {0} already exists. Please use different name.", name);

            Errors.ErrorConsole(text);
        }
        #endregion

    }

}
