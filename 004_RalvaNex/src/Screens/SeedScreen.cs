/*
 * Asks the player for a numeric seed inside one full-screen panel, echoes the seed back, waits for
 * a key, then plays a sound and pushes a new VanillaDungeonScreen built from that seed onto the
 * game's screen stack. The constructor must run before Show, because Show uses MainPanel, which
 * the constructor sets to the only panel in PanelList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;
using RalvaNex.Managers;
using RalvaNex.Enums;

namespace RalvaNex.Screens
{
    class SeedScreen : Screen
    {
        #region Fields

        private Panel MainPanel;

        #endregion

        #region Constructors

        public SeedScreen()
        {
            // The panel starts at column 4, row 3 and is 9 narrower and 6 shorter than the screen.
            PanelList.Add(new Panel(
                new System.Drawing.Point(4, 3),
                Visualizer.GetScreenWidth() - 9,
                Visualizer.GetScreenHeight() - 6,
                "+",
                ConsoleColor.White));
            MainPanel = PanelList[0];
        }

        #endregion

        #region Misc Methods

        public override void Show()
        {
            Clear();

            MainPanel.Clear(true);
            MainPanel.Write(Strings.RequestSeed, 0, ConsoleColor.White, TextAlignment.Multi, StringSplitOptions.None);

            MainPanel.Draw();

            int seed = GetSeedFromUser();

            MainPanel.Clear(true);
            MainPanel.Write(Strings.LoadingSeed + Convert.ToString(seed), 0, ConsoleColor.White, TextAlignment.Single, StringSplitOptions.None);
            MainPanel.Draw();

            WaitKey();
            
            GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            GameManager.Instance.ScreenStack.Push(new VanillaDungeonScreen(seed));
        }

        private static int GetSeedFromUser()
        {
            int seed = 0;
            // Ctrl+D at the prompt gives null, which counts as empty and is asked again.
            string inputString = Console.ReadLine() ?? "";

            // Only the first five characters are kept, so an accepted seed lies between -9999 and
            // 99999; for example, 1234567 becomes 12345.
            if (inputString.Length > 5)
                inputString = inputString.Remove(5);

            try
            {
                seed = Convert.ToInt32(inputString);
            }
            catch
            {
                GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                // Empty or non-numeric input plays a sound and asks again by recursion, so each
                // rejected line adds one call level.
                seed = GetSeedFromUser();
            }

            return seed;
        }

        #endregion
    }
}
