/*
 * Reads a whole text file into a string, or returns a "not available." message instead of
 * throwing.
 */
using System.IO;

namespace ReallyReallyReallySimpleRoguelikeData
{
    public static class TxtFileToString
    {
        public static string Read(string filePath)
        {
            string s;
            try
            {
                StreamReader sr = new StreamReader(filePath);
                s = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                // GetFileName drops the directory, so "Content/help.txt" gives "help.txt not
                // available.".
                s = Path.GetFileName(filePath) + " not available.";
            }
            return s;
        }
    }
}
