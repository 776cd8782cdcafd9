/*
 * Sizes the console window and buffer from shared constants, titles it, initializes the dungeon
 * singleton, then hands control to the game manager's run loop.
 */
using System;
using ReallyReallyReallySimpleRoguelike;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRogueLike
{
    class ReallyReallyReallySimpleRogueLike
    {
        static void Main(string[] args)
        {
            Console.SetWindowSize(Constants.ConsoleWidth, Constants.ConsoleHeight);
            // Matching the buffer to the window size leaves no scrollable area beyond what is
            // shown.
            Console.SetBufferSize(Constants.ConsoleWidth, Constants.ConsoleHeight);
            Console.Title = "RalvaNex";

            DungeonManager.Instance.Initialize();

            GameManager.Instance.Run();
        }
    }
}
