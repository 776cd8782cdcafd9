using System;
using System.Collections.Generic;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class KeyTestScreen : Screen
    {

        public KeyTestScreen()
        {

        }

        /// <summary>
        /// Shows the intro line, then hands every keypress to the input manager for as long as
        /// running stays true.
        /// </summary>
        public override void Show()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.White;
            Console.Write("You are thrown into the dungeon.  Find a sword and fight your way out.");
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
            bool running = true;
            // This list is never filled or read in this method.
            var list = new List<ConsoleKeyInfo>();
            while (running)
            {

                DungeonManager.Instance.InputManager.ReadKeys();
            }
        }

    }
}
