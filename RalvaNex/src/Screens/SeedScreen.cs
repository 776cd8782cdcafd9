/*
 * Asks the player for a numeric seed and hands it to SeedHelper, then shows the session's TempSeed
 * as the seed being loaded. After a key press it plays a sound and pushes a new GameScreen onto
 * the screen stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;
using RalvaNex.Managers;
using RalvaNex.Enums;
using System.Drawing;
using RalvaNex.Helpers;


namespace RalvaNex.Screens
{
    class SeedScreen : Screen
    {
        private Panel MainPanel;

        public SeedScreen()
        {
            PanelList.Add(new Panel(new Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
            MainPanel = PanelList[0];
        }

        public override void Show()
        {
            Clear();
            MainPanel.Clear(true);
            MainPanel.Write(Strings.RequestSeed, 0, ConsoleColor.White, TextAlignment.Multi);
            MainPanel.Draw();
            GetSeedFromUser();
            MainPanel.Clear(true);
            MainPanel.Write(Strings.LoadingSeed + Convert.ToString(ApplicationManager.Instance.Profile.Session.TempSeed), 0, ConsoleColor.White, TextAlignment.Single);
            MainPanel.Draw();
            WaitKey();
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            ApplicationManager.Instance.ScreenStack.Push(new GameScreen());
            
        }

        /// <summary>
        /// Reads input at column 35, row 5.
        /// </summary>
        private static void GetSeedFromUser()
        {
            int seed = 0;
            Console.SetCursorPosition(35, 5);
            // Ctrl+D at the prompt gives null, which counts as empty and is asked again.
            string sSeed = Console.ReadLine() ?? "";
            // Keeps at most five characters, so "1234567" becomes "12345".
            if (sSeed.Length > 5)
                sSeed = sSeed.Remove(5);
            try
            {
                seed = Convert.ToInt32(sSeed);
                SeedHelper.SetSeed(seed);
            }
            catch
            {
                // Empty or non-numeric input makes Convert.ToInt32 throw; a sound plays and the
                // prompt recurses until a number is parsed.
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                GetSeedFromUser();
            }
        }
    }
}
