/*
 * Confirms quitting. On Y it asks through the replay prompt whether to play again. If the player
 * declines, it resets the dungeon with -1 and opens the main menu. Any other key resumes play.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using System;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class QuitScreen : Screen
    {
        private Panel MainPanel;

        public QuitScreen()
        {
            Panels.Add(new Panel(new System.Drawing.Point(4, 3), DungeonVisualizer.GetScreenWidth() - 9, DungeonVisualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
            MainPanel = Panels[0];
        }

        public override void Show()
        {
            this.Clear();
            MainPanel.Draw();
            MainPanel.Write("Are you sure you wish to quit (y or n) ?", ConsoleColor.White, TextAlignment.Multi);
            // ReadKey(true) keeps the key from being echoed; only Y counts as yes.
            ConsoleKey key = Console.ReadKey(true).Key;
            if (key.Equals(ConsoleKey.Y))
            {
                if (!GameManager.Instance.DungeonScreen.replayScreen.ShowYesNo())
                {
                    // Reached only when ShowYesNo returns false, meaning the replay prompt got N.
                    DungeonManager.Instance.Initialize(-1);
                    MenuScreen mainMenu = new MenuScreen();
                    mainMenu.Show();
                }
            }
            else
            {
                MainPanel.Clear();
                MainPanel.Write("Keep playing", ConsoleColor.White, TextAlignment.Single);
                DungeonManager.Instance.ForceRedraw();
            }
            // The click plays on both paths, after the menu or replay flow returns.
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
        }
    }
}
