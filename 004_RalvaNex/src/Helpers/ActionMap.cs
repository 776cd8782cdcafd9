using System;
using System.Collections.Generic;
using RalvaNex.Enums;

namespace RalvaNex.Helpers
{
    /// <summary>
    /// This class maps action to keyboard input.
    /// </summary>
    public class ActionMap
    {
        /// <summary>
        /// Keys bound to one action; several keys may trigger the same action.
        /// </summary>
        public List<ConsoleKey> ConsoleKeys = new List<ConsoleKey>();

        public ActionMap()
        {

        }
    }
}
