/*
 * Shows the profile's high-score table on the console and, after a run, records and offers to
 * submit that run's score. Show appends a clone of the session's pending score to the profile's
 * list when it has data, sorts the list, writes a header row and the top ten entries into the
 * single panel, highlights the new run in cyan, saves the profile and waits for a key. UploadScore
 * then asks yes or no and submits the score fields through the web service, retrying on failure.
 */
namespace RalvaNex.Screens
{
    using System;
    using System.Linq;
    using Enums;
    using Helpers.Visualizer;
    using Helpers.Webservice;
    using Managers;
    using Properties;
    using SelvoDex;

    /// <summary>
    /// Highscore screen flow class.
    /// </summary>
    internal class HighScoreScreen : Screen
    {
        /// <summary>
        /// Score submission service.
        /// </summary>
        private HighScoreAPI hs = new HighScoreAPI();

        /// <summary>
        /// Initializes a new instance of the <see cref="HighScoreScreen" /> class.
        /// </summary>
        public HighScoreScreen()
        {
            // The one panel that Show and UploadScore write to starts at column 4, row 3; on an
            // 80-column screen it is 71 wide.
            this.PanelList.Add(new Panel(new System.Drawing.Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6));
        }

        /// <summary>
        /// Show the screen.
        /// </summary>
        public override void Show()
        {
            this.Clear();
            foreach (var item in this.PanelList)
            {
                item.Clear(true);
                item.Draw();
            }

            var name = ApplicationManager.Instance.Profile.Name;
            this.PanelList[0].Clear(true);
            var profile = ApplicationManager.Instance.Profile;
            var session = profile.Session;
            // Column headers come from the enum's member names, and each gets a width of 17.
            var headers = Enum.GetNames(typeof(HighScoreEntries));
            var widths = new int[headers.Length];
            for (int i = 0; i < headers.Length; i++)
            {
                widths[i] = 17;
            }

            widths[0] = 17;
            widths[2] = 17;
            if (session.tempScore.Data.Count > 0)
            {
                // A clone is added rather than the session object itself.
                profile.HighScores.Entries.Add((HighScoreEntry)session.tempScore.Clone());
            }

            // Sorted before writing, so the ten rows shown are the first ten in sorted order.
            Helpers.HighScoreHelper.Sort(profile.HighScores);

            this.PanelList[0].Write(Visualizer.PrepareRow(headers, widths), 0);

            // Row 0 holds the header, so with three entries rows 1 to 3 are filled; never more
            // than ten rows are written.
            for (int i = 0; i < Math.Min(profile.HighScores.Entries.Count, 10); i++)
            {
                var list = profile.HighScores.Entries[i].Data.Values.ToList();
                var color = ConsoleColor.White;

                if (session.tempScore.Data.Count > 0)
                {
                    // The code treats each entry's first value as its ID and matches it against
                    // the pending run's ID.
                    if (list[0] == profile.Session.tempScore.Data["ID"])
                    {
                        color = ConsoleColor.Cyan;
                    }
                }

                // The ID is dropped so it is not shown in the row.
                list.RemoveAt(0);
                var values = list.ToArray();

                this.PanelList[0].Write(Visualizer.PrepareRow(values, widths), 1 + i, color);
            }

            // The profile is saved only when a new run was added.
            if (session.tempScore.Data.Count > 0)
            {
                ApplicationManager.Instance.Profile.Save();
            }

            this.WaitKey();

            if (session.tempScore.Data.Count > 0)
            {
                this.UploadScore(name);
                // The run is in the table now: later visits only show it.
                session.tempScore.Data.Clear();
            }
        }

        /// <summary>
        /// Ask the player whether to submit the score online and submit it.
        /// </summary>
        /// <param name="name">Player name.</param>
        private void UploadScore(string name)
        {
            this.PanelList[0].Clear(true);
            this.PanelList[0].Write(Strings.HighScore + Strings.YNQuestion, 0);
            var gameId = "YOUR_GAME_ID";
            // Loops until a submit succeeds or N is pressed; other keys are ignored.
            while (true)
            {
                var key = Console.ReadKey(true).Key;
                if (key == ConsoleKey.Y)
                {
                    var score = ApplicationManager.Instance.Profile.Session.tempScore.Data["Score"];
                    var ruleset = ApplicationManager.Instance.Profile.Session.tempScore.Data["Ruleset"];
                    var version = ApplicationManager.Instance.Profile.Session.tempScore.Data["Version"];
                    var seed = ApplicationManager.Instance.Profile.Session.tempScore.Data["Seed"];
                    // Any exception here, including a failed Convert.ToInt32 on score or seed,
                    // lands in the catch block.
                    try
                    {
                        this.hs.SubmitScore(gameId, name, Convert.ToInt32(score), ruleset, version, Convert.ToInt32(seed));
                    }
                    catch
                    {
                        this.PanelList[0].Clear(true);
                        this.PanelList[0].Write("Service unavailable.", 0);
                        this.WaitKey();
                        // After the message and a key press, the loop waits for another Y or N, so
                        // Y retries.
                        continue;
                    }

                    break;
                }

                if (key == ConsoleKey.N)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Panel drawing.
        /// </summary>
        private void Draw()
        {
            // Clears the console and all panels, then redraws only the first panel.
            this.Clear();
            this.PanelList[0].Draw();
        }
    }
}
