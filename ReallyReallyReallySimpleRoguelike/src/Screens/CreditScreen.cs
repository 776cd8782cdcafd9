/*
 * Shows the credits: it clears the console, writes one thank-you line in white, plays Pluck
 * through the dungeon manager, and then blocks until a key is pressed.
 */
using System;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class CreditScreen : Screen
    {

        public CreditScreen()
        {

        }

        public override void Show()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.White;
            Console.Write("Special thanks to everyone.");
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
            Console.ReadKey();
        }

    }
}
