/*
 * Starts the program. It sets the language from the saved culture setting and prepares the content
 * folder under the program's base directory. It then titles the console with the entry assembly's
 * version and hands control to the game manager's run loop.
 */
namespace RalvaNex
{
    using System;
    using System.Reflection;

    using RalvaNex.Helpers;
    using RalvaNex.Managers;

    using Settings = RalvaNex.Properties.Settings;

    /// <summary>
    /// The main class.
    /// </summary>
    internal class RalvaNex
    {
        /// <summary>
        /// The main.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        private static void Main(string[] args)
        {
            Language.NewLanguage(Settings.Default.Culture);
            Language.PrepareContentFolder(AppDomain.CurrentDomain.BaseDirectory);
            ConsoleSpecific.SetUpConsole("RalvaNex v" + Assembly.GetEntryAssembly().GetName().Version);

            GameManager.Instance.Run();
        }
    }
}
