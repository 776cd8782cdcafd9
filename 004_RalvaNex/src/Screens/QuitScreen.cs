using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;
using System.Drawing;
using System;
using RalvaNex.Enums;

namespace RalvaNex.Screens
{
    /// <summary>
    /// The quit screen.
    /// </summary>
    internal class QuitScreen : Screen
    {
        /// <summary>
        /// The main panel.
        /// </summary>
        private Panel MainPanel;

        /// <summary>
        /// The yes no.
        /// </summary>
        private bool YesNo;

        /// <summary>
        /// Initializes a new instance of the QuitScreen class.
        /// </summary>
        public QuitScreen()
        {
            PanelList.Add(new Panel(new Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));

            this.MainPanel = PanelList[0];
        }

        /// <summary>
        /// The show yes no.
        /// </summary>
        /// <param name="ds">
        /// The d s.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool ShowYesNo(DungeonScreen ds)
        {
            // The answer is reset so each call reflects only this prompt.
            this.YesNo = false;
            this.Show(ds);
            return this.YesNo;
        }

        /// <summary>
        /// The show.
        /// </summary>
        /// <param name="ds">
        /// The d s.
        /// </param>
        public void Show(DungeonScreen ds)
        {
            this.Clear();

            this.MainPanel.Draw();
            this.MainPanel.Write(Strings.Quit, 0, ConsoleColor.White, TextAlignment.Multi, StringSplitOptions.None);

            switch (Console.ReadKey(true).Key)
            {
                case ConsoleKey.Y:
                    // YesNo means the quit was confirmed, whatever is answered about replaying.
                    this.YesNo = true;
                    var replayScreen = new ReplayScreen(ds);
                    // If a replay is accepted, ReplayScreen has already pushed ds. If it is
                    // declined, the menu goes beneath the high score screen it pushed, so the
                    // high scores show first.
                    if (replayScreen.ShowYesNo())
                    {
                    }
                    else
                    {
                        var highScoreScreen = GameManager.Instance.ScreenStack.Pop();
                        GameManager.Instance.ScreenStack.Push(new MenuScreen());
                        GameManager.Instance.ScreenStack.Push(highScoreScreen);
                    }
                    break;
                default:
                    // Any key other than Y counts as no: the panel is cleared and the dungeon is
                    // drawn again.
                    this.MainPanel.Clear(true);

                    DungeonManager.Instance.ForceRedraw();
                    break;
            }

            GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }
    }
}
