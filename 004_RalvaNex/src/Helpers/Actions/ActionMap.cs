using System;
using System.Collections.Generic;

namespace RalvaNex.Helpers.Actions
{
    /// <summary>
    /// Holds the console keys bound to one action.
    /// </summary>
    public class ActionMap
    {
        public List<ConsoleKey> ConsoleKeys = new List<ConsoleKey>();
    }
}
