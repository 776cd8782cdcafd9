using System.Diagnostics;
using System.Net;

namespace RalvaNex.Helpers.Webservice
{
    class HighScoreAPI
    {
        /// <summary>
        /// guid is not sent. Fields are joined with '|'; the name is form-encoded, so its spaces,
        /// plus signs and ampersands arrive as typed, but a '|' in it still shifts the fields that
        /// follow.
        /// </summary>
        public void SubmitScore(string guid, string name, int score, string ruleset, string version, int seed)
        {
            string url = @"http://scores.example/api/highscore";

            string parsedSeed = seed.ToString();
            string data = "=YOUR_APP_KEY|"+System.Uri.EscapeDataString(name)+"|"+score+"|"+ruleset+"|"+version+"|"+parsedSeed;

            using (WebClient wb = new WebClient())
            {
                wb.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                string response = wb.UploadString(url, "POST", data);
            }

            // Opens the leaderboard page in the default browser once the upload returns. A browser
            // that fails to open does not undo the upload.
            try { Process.Start(@"http://scores.example"); } catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
