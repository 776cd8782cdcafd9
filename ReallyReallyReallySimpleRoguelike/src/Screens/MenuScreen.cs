/*
 * Main menu screen that draws three numbered options in one bordered panel and acts on a single
 * key press.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Managers;
using System;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
	class MenuScreen : Screen

	{
        public MenuScreen()
        {
            // The panel starts at (4, 3) and is 9 columns narrower and 6 rows shorter than the
            // screen.
            Panels.Add(new Panel(new System.Drawing.Point(4, 3),
                DungeonVisualizer.GetScreenWidth() - 9,
                DungeonVisualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
        }

		public override void Show()
		{
			Clear();
            Panels[0].Write("1. Delve into the dungeon \r\n2. Plant a seed \r\n3. Exit", ConsoleColor.White,TextAlignment.Multi);
            Panels[0].Draw();
			
			ConsoleKey consoleKey = GameManager.Instance.InputManager.ReadKey();

			switch (consoleKey)
			{
				// The digit row and the keypad are accepted.
				case ConsoleKey.D1:
				case ConsoleKey.NumPad1:
					// Choice 1 does nothing here, so Show returns and leaves the next step to its
					// caller, as any unlisted key does.
					break;

				case ConsoleKey.D2:
				case ConsoleKey.NumPad2:
					new SeedScreen().Show();
					break;

				case ConsoleKey.D3:
				case ConsoleKey.NumPad3:
					GameManager.Instance.Exit();
					break;
			}
		}
	}
}
