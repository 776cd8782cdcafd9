/*
 * Per-run state: loose tags (null until assigned), a score being built, and an optional seed
 * override.
 */
using System.Collections.Generic;

namespace SelvoDex
{
    public class Session
    {
        public Dictionary<string, object> Tags;
        public HighScoreEntry tempScore = new HighScoreEntry();

        public int TempSeed;
        public bool UseTempSeed;

        public Session()
        {
        }

    }
}
