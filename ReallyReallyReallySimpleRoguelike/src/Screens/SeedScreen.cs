/*
 * Asks the player for a numeric seed, shows it, waits for a key, plays a sound and opens the
 * dungeon screen with that seed. GetSeedFromUser keeps asking until a line converts to an integer.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Managers;
using System;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
	class SeedScreen : Screen
	{
        private Panel MainPanel;

        public SeedScreen()
        {
            Panels.Add(new Panel(new System.Drawing.Point(4, 3),
                DungeonVisualizer.GetScreenWidth() - 9,
                DungeonVisualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));

            MainPanel = Panels[0];
        }

		public override void Show()
		{
			Clear();
			MainPanel.Clear();
        	MainPanel.Write("Please Enter the seed number...\n", ConsoleColor.White);
        	MainPanel.Draw();
			int seedNumber = GetSeedFromUser();
			MainPanel.Clear();
			MainPanel.Write("Loading Seed: " + Convert.ToString(seedNumber), ConsoleColor.White, TextAlignment.Single);
			MainPanel.Draw();
			WaitKey();
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
			GameManager.Instance.DungeonScreen.Show(seedNumber);
		}

		private static int GetSeedFromUser()
		{
			int intSeed = 0;

			// Ctrl+D at the prompt gives null, which counts as empty and is asked again.
			string s = Console.ReadLine() ?? "";

			// Only the first five characters are kept, so "1234567" becomes 12345 and "-123456"
			// becomes -1234.
			if (s.Length > 5)
			{
				s = s.Remove(5);
			}

			try
			{
				intSeed = Convert.ToInt32(s);
			}
			catch
			{
                DungeonManager.Instance.PlaySound(SoundList.Pluck);
				// Any conversion failure, such as an empty or non-numeric line, plays a sound and
				// asks again by recursion.
				intSeed = GetSeedFromUser();
			}

			return intSeed;
		}
	}
}
