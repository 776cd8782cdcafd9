/*
 * Holds the session's game seed, either supplied by the caller or generated as a five-digit
 * number, and records which of the two happened.
 */
using System;
using System.Linq;
using System.Text;
using RalvaNex.Properties;

namespace RalvaNex.Helpers
{
  public static class SessionVars
  {
    public static int Seed { get; private set; }
    public static bool UserPickedSeed { get; private set; }
    private static Random GeneralRandom = new Random();
    private static StringBuilder seedString = new StringBuilder();

    public static void SetSeed(int seed)
    {
      UserPickedSeed = true;
      Seed = seed;
    }
    public static void SetSeed()
    {
      UserPickedSeed = false;
      Seed = CreateRandomSeed(5);
    }
    /// <summary>
    /// Random.Next excludes its upper bound, so the first digit is 1–8 and each later digit 0–8.
    /// With length 5 the result lies between 10000 and 88888 and never has a leading zero.
    /// </summary>
    private static int CreateRandomSeed(int seedLength)
    {
      seedString.Clear();
      seedString.Append(GeneralRandom.Next(1, 9).ToString());
      for (int i = 1; i < seedLength; i++)
        seedString.Append(GeneralRandom.Next(0, 9).ToString());
      return int.Parse(seedString.ToString());
    }
  }
}
