/*
 * Check the high-score table and its upload. Entries are sorted and saved with a profile, then
 * read back by a new one, and clearing empties both the memory and the file. An upload is caught
 * by a local TCP listener that the game reaches as its web proxy, so the raw HTTP request can be
 * checked.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Webservice;
using SelvoDex;
using Xunit;

namespace RalvaNex.Tests
{
    public class HighScoreTests
    {
        /// <summary>
        /// Scores are strings, so the sort must compare them as numbers for "300" to come before
        /// "50".
        /// </summary>
        private static HighScoreEntry Entry(string id, string score)
        {
            return new HighScoreEntry { Data = { { "ID", id }, { "Name", "Tester" }, { "Score", score } } };
        }

        [Fact]
        public void TheTableIsSortedHighestFirstSavedAndReadBackByANewProfile()
        {
            var profile = new Profile();
            profile.HighScores.Entries.Add(Entry("0", "50"));
            profile.HighScores.Entries.Add(Entry("1", "300"));

            HighScoreHelper.Sort(profile.HighScores);
            profile.Save();

            var loaded = new Profile();
            loaded.Load();
            Assert.Equal(new[] { "300", "50" }, loaded.HighScores.Entries.Select(e => e.Data["Score"]));
        }

        [Fact]
        public void AnUploadSendsItsFieldsToTheScoreServer()
        {
            // The score server's stand-in: a listener on this machine that the game reaches as
            // its proxy, as with http_proxy.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            var proxy = WebRequest.DefaultWebProxy;
            // Port 0 lets the system pick a free port, and the default proxy is pointed at that
            // port so the game's request arrives here.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port);
            // The upload runs on its own task because this thread has to accept and answer it.
            var upload = Task.Run(() => new HighScoreAPI().SubmitScore("game", "Tester", 120, "Vanilla", "v1.0.0.0", 42));

            var request = new StringBuilder();
            using (var client = server.AcceptTcpClient())
            {
                var reader = new StreamReader(client.GetStream());
                var length = 0;
                // Headers are read up to the blank line that ends them. The length follows
                // "Content-Length:", which is 15 characters, so exactly that many body characters
                // are read next.
                for (var line = reader.ReadLine(); line != ""; line = reader.ReadLine())
                {
                    request.AppendLine(line);
                    if (line.StartsWith("Content-Length:"))
                        length = int.Parse(line.Substring(15));
                }

                var body = new char[length];
                reader.ReadBlock(body, 0, length);
                request.Append(body);
                // A complete response that closes the connection lets the upload call finish, so
                // Wait returns.
                var answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
                client.GetStream().Write(answer, 0, answer.Length);
                upload.Wait();
            }

            server.Stop();
            // The default proxy is put back so that other tests reach the network as before.
            WebRequest.DefaultWebProxy = proxy;
            Assert.StartsWith("POST http://scores.example/api/highscore ", request.ToString());
            Assert.EndsWith("\n=YOUR_APP_KEY|Tester|120|Vanilla|v1.0.0.0|42", request.ToString());
        }

        [Fact]
        public void ClearingEmptiesTheTableInMemoryAndOnDisk()
        {
            var profile = new Profile();
            profile.HighScores.Entries.Add(Entry("0", "50"));
            profile.Save();

            // Clearing only changes memory until Save, so the new profile below shows whether the
            // file was emptied too.
            profile.ClearHighScores();
            profile.Save();

            var loaded = new Profile();
            loaded.Load();
            Assert.Empty(profile.HighScores.Entries);
            Assert.Empty(loaded.HighScores.Entries);
        }
    }
}
