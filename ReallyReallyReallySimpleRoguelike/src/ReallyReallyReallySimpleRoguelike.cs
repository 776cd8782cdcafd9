/*
 * Entry point: sizes the console and sets its title to a name plus the entry assembly's version,
 * then calls the game manager's Run.
 */
using ReallyReallyReallySimpleRoguelike.Managers;
using System.Reflection;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike
{
    class ReallyReallyReallySimpleRogueLike
    {
        static void Main(string[] args)
        {
        	SetUpConsole();
        	GameManager.Instance.Run();
        }

        private static void SetUpConsole()
        {
        	GameManager.SetConsoleSize(Constants.ConsoleWidth, Constants.ConsoleHeight);
        	System.Console.Title = "RalvaNex v" + Assembly.GetEntryAssembly().GetName().Version;
        }
    }
}
