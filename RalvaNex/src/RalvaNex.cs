/*
 * Sets the UI language from the saved culture, sets up the console with a versioned title,
 * prepares the content folder, then starts the application loop.
 */
using System.Reflection;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Actions;
using RalvaNex.Managers;
using RalvaNex.Properties;

namespace RalvaNex
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            Language.NewLanguage(Settings.Default.Culture);
            ConsoleSpecific.SetUpConsole("PelleVan v" + Assembly.GetEntryAssembly().GetName().Version);
            Language.PrepareContentFolder();
            ApplicationManager.Instance.Run();
        }
    }
}
