/*
 * Holds named integer statistics in a public dictionary keyed by string.
 */
using RalvaNex.Managers;
using System.Collections.Generic;

namespace RalvaNex.Helpers
{
    public class Stats
    {
        public Dictionary<string, int> StatList = new Dictionary<string, int>();
    }
}
