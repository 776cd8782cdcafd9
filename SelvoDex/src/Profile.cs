/*
 * Keeps a profile's high scores and session state, storing the scores with DataContractSerializer
 * in a fixed file under the user's application-data folder. Load replaces HighScores from that
 * file, Save overwrites the file with the current scores, and ClearHighScores empties both; the
 * Session is never written.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace SelvoDex
{
    public class Profile : ObjectData
    {


        public HighScoreData HighScores = new HighScoreData();
        public Session Session = new Session();

        public Profile()
            : base()
        {
            
        }
        /// <summary>
        /// A missing or unreadable file leaves HighScores as it was, because every read error is
        /// swallowed.
        /// </summary>
        public void Load()
        {
            var path = GetFileName();
            if (File.Exists(path))
            {
                try
                {
                    using (var fs = File.Open(path, FileMode.Open, FileAccess.Read))
                    {
                        var ser = new DataContractSerializer(typeof(HighScoreData));
                        HighScores = (HighScoreData)ser.ReadObject(fs);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        string GetFileName()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RalvaNex", "Vanilla", "RALRANIA.sav");
        }

        /// <summary>
        /// Deletes the file and empties the scores held in memory.
        /// </summary>
        public void ClearHighScores()
        {
            HighScores.Entries.Clear();
            var path = GetFileName();
            if (File.Exists(path))
                File.Delete(path);
        }
        public void Save()
        {
            var path = GetFileName();
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                Directory.CreateDirectory(Path.GetDirectoryName(path));

            // FileMode.Create truncates any existing file, so the saved scores fully replace the
            // old ones.
            using (var fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite))
            {
                var ser = new DataContractSerializer(typeof(HighScoreData));
                ser.WriteObject(fs, HighScores);
            }
        }
    }
}
