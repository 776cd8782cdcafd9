/*
 * Writes an intro line in white, plays the Pluck sound by passing its enum name as a string, then
 * calls the input manager's ReadKeys again and again for as long as running stays true.
 */
using System;
using System.Collections.Generic;
using RalvaNex.Enums;
using RalvaNex.Managers;

namespace RalvaNex.Screens
{
    class KeyTestScreen : Screen
    {

        public KeyTestScreen()
        {

        }

        public override void Show()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.White;
            Console.Write("You are thrown into the dungeon.  Find a sword and fight your way out.");
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            bool running = true;
            var list = new List<ConsoleKeyInfo>();
            while (running)
            {

                ApplicationManager.Instance.InputManager.ReadKeys();
            }
        }

    }
}
