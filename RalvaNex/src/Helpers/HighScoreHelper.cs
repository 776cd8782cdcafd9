/*
 * Works on entries whose fields are strings: GetUniqueID counts up from 0 to the first ID no entry
 * uses, and Sort orders entries by parsed Score, highest first.
 */
using SelvoDex;
using System.Linq;


namespace RalvaNex.Helpers
{
    public static class HighScoreHelper
    {
        public static string GetUniqueID(HighScoreData data)
        {
            int ID = 0;

            while (data.Entries.Where(t => t.Data["ID"] == ID.ToString()).Count() > 0)
            {
                ID++;
            }

            return ID.ToString();
        }

        public static void Sort(HighScoreData data)
        {
            data.Entries.Sort((s1, s2) => int.Parse(s2.Data["Score"]).CompareTo(int.Parse(s1.Data["Score"])));
        }
    }
}
