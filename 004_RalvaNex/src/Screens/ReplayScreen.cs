namespace RalvaNex.Screens
{
    using System;

    using RalvaNex.Helpers.Visualizer;
    using RalvaNex.Managers;
    using RalvaNex.Properties;

    using System.Drawing;
    using RalvaNex.Enums;

    /// <summary>
    /// The replay screen.
    /// </summary>
    internal class ReplayScreen : Screen
    {
        /// <summary>
        /// The yes no.
        /// </summary>
        private bool YesNo;

        /// <summary>
        /// The d s.
        /// </summary>
        private DungeonScreen ds;

        /// <summary>
        /// Initializes a new instance of the ReplayScreen class.
        /// </summary>
        /// <param name="ds">
        /// The d s.
        /// </param>
        public ReplayScreen(DungeonScreen ds)
        {
            this.ds = ds;

            this.PanelList.Add(
                new Panel(new Point(4, 3),
                Visualizer.GetScreenWidth() - 9,
                Visualizer.GetScreenHeight() - 6,
                "+",
                ConsoleColor.White));
        }

        /// <summary>
        /// The show yes no.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool ShowYesNo()
        {
            // The answer is reset on every call, so an earlier Y cannot carry over.
            this.YesNo = false;
            this.Show();
            return this.YesNo;
        }

        /// <summary>
        /// The show.
        /// </summary>
        public override void Show()
        {
            this.Clear();

            foreach (var panel in this.PanelList)
            {
                panel.Clear(true);
                panel.Draw();
            }

            this.PanelList[0].Write(
                Strings.Replay + Strings.YNQuestion, 
                0, 
                ConsoleColor.White, 
                TextAlignment.Single, 
                StringSplitOptions.None);

            switch (Console.ReadKey(true).Key)
            {
                // The first Y already counts as a replay. Either answer to the second question
                // pushes ds.
                case ConsoleKey.Y:
                    this.YesNo = true;
                    this.PanelList[0].Write(
                        Strings.Replay + " " + DungeonManager.Instance.Seed + Strings.YNQuestion, 
                        0, 
                        ConsoleColor.White, 
                        TextAlignment.Single, 
                        StringSplitOptions.None);

                    switch (Console.ReadKey(true).Key)
                    {
                        case ConsoleKey.Y:
                            // Y reuses the current seed, so the same map is played again. Any
                            // other key pushes ds without calling SetSeed.
                            this.ds.SetSeed(DungeonManager.Instance.Seed);

                            GameManager.Instance.ScreenStack.Push(this.ds);

                            break;
                        default:
                            GameManager.Instance.ScreenStack.Push(this.ds);
                            break;
                    }

                    break;
                // N pushes the high score screen and leaves YesNo false.
                case ConsoleKey.N:
                    GameManager.Instance.ScreenStack.Push(new HighScoreScreen());

                    break;
                default:
                    // Any other key asks again by recursion, one stack frame per unrecognised key;
                    // the sound and clear below are left to that call.
                    this.Show();
                    return;
            }

            // The sound plays for every outcome, after the stack has been updated.
            GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());

            this.Clear();
        }
    }
}
