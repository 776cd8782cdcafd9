/*
 * High-score record fields; SaveTempHighScore uses these same names as string keys.
 */
using System;

namespace RalvaNex.Enums
{
    public enum HighScoreEntries
    {
        Name,
        Score,
        Ruleset,
        Version,
        Seed
    }
}
