/*
 * Shows a bordered panel asking whether to submit a high score. On Y it asks for a player name and
 * sends it, with a game id and score, to the high score service. The constructor builds one panel
 * inset from the console edges. Show clears the screen, redraws that panel and blocks on key
 * input.
 */
using System;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.HighScoreService;
using RalvaNex.Properties;
using System.Drawing;

namespace RalvaNex.Screens
{
    /// <summary>
    /// The high score screen.
    /// </summary>
    internal class HighScoreScreen : Screen
    {
        /// <summary>
        /// The hs.
        /// </summary>
        private HighScoreService.HighScoreService hs = new HighScoreService.HighScoreService();

        /// <summary>
        /// Initializes a new instance of the HighScoreScreen class.
        /// </summary>
        public HighScoreScreen()
        {
            //Outter Border
            this.PanelList.Add(
                new Panel(
                new Point(4, 3),
                Visualizer.GetScreenWidth() - 9,
                Visualizer.GetScreenHeight() - 6,
                "+",
                ConsoleColor.White));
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
                Strings.HighScore + Strings.YNQuestion,
                0,
                ConsoleColor.White,
                Enums.TextAlignment.Single,
                StringSplitOptions.None);

            // Only Y acts; any other key ends Show without contacting the service.
            switch (Console.ReadKey(true).Key)
            {
                case ConsoleKey.Y:
                    // The game id and score are constants in this method, so every submission
                    // sends these same two values.
                    string NewGameId = "YOUR-GAME-ID";
                    string NewPlayerName;
                    int NewScore = 9999;
                    

                    this.PanelList[0].Clear(true);
                    this.PanelList[0].Write(
                        "Score: " + NewScore + ". What is your Name?",
                        0,
                        ConsoleColor.White,
                        Enums.TextAlignment.Single,
                        StringSplitOptions.None);
                    // The whole line is taken as the name, and an empty line is passed on
                    // unchanged.
                    NewPlayerName = Console.ReadLine();

                    hs.SetHighScores(NewGameId, NewPlayerName, NewScore);
                    break;
            }
        }

        /// <summary>
        /// The draw.
        /// </summary>
        private void Draw()
        {
            // Clears everything, then redraws only the border panel.
            this.Clear();

            this.PanelList[0].Draw();
        }
    }
}
