using System;
using System.Collections.Generic;
using RalvaNex.Managers;

namespace RalvaNex.Helpers.Actions
{
    /// <summary>
    /// Maps a set of console keys to an action handler.
    /// </summary>
    public class ActionMap
    {
        // Constructor
        public ActionMap()
        {}

        /// <summary>
        /// An empty default delegate means an unmapped action does nothing instead of throwing.
        /// </summary>
        public ActionManager.ActionHandler ActionEvent = delegate { };

        // The set of keys are all the main keys that can be used
        // There may be others, though,so the EventExecute should map accordingly
        public List<ConsoleKey> ConsoleKeys = new List<ConsoleKey>();
    }
}
