using System;
using System.Text;
using RalvaNex.Managers;
namespace RalvaNex.Helpers
{
    /// <summary>
    /// Helper method for seeding a dungeon.
    /// </summary>
    public static class SeedHelper
    {
        #region SeeFields
        // Always use the same generator for seeds
        private static Random GeneralRandom = new Random();
        /// <summary>
        /// One shared builder is reused, so CreateRandomSeed is not safe to call from several
        /// threads at once.
        /// </summary>
        private static StringBuilder seedString = new StringBuilder();
        #endregion SeeFields

        #region SeedMethods
        /// <summary>
        /// This sets the seed in the temp seed variable
        /// in the active profile. No new seed is generated.
        /// </summary>
        /// <param name="seed"></param>
        public static void SetSeed(int seed)
        {
            ApplicationManager.Instance.Profile.Session.UseTempSeed = true;
            ApplicationManager.Instance.Profile.Session.TempSeed = seed;
        }

        /// <summary>
        /// Sets the seed to null so that a new one will be generated.
        /// </summary>
        public static void SetSeed()
        {
            ApplicationManager.Instance.Profile.Session.UseTempSeed = false;
            // A fresh seed is still stored even though UseTempSeed is false.
            ApplicationManager.Instance.Profile.Session.TempSeed = CreateRandomSeed(5);
        }

        /// <summary>
        /// Creates a random seed that will be seedLength digits long.
        /// </summary>
        /// <param name="seedLength"></param>
        /// <returns></returns>
        private static int CreateRandomSeed(int seedLength)
        {
            seedString.Clear();
            // Have to make sure there's at least one digit to prevent
            // choosing a seed to preceded by a zero (e.g., 02345)
            seedString.Append(GeneralRandom.Next(1, 10).ToString());
            // Starting at 1 because the first digit is already added; a length of 5 gives 10000 to
            // 99999.
            for (int i = 1; i < seedLength; i++)
            {
                seedString.Append(GeneralRandom.Next(0, 10).ToString());
            }

            // More than 10 digits would overflow int and make Parse throw.
            return int.Parse(seedString.ToString());

        }
        #endregion SeedMethods
    }
}
