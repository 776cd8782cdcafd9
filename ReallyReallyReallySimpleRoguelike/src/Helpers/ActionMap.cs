/*
 * Holds a growable list of console keys that starts out empty.
 */
using System;
using System.Collections.Generic;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public class ActionMap
    {
        #region Properties
        public List<ConsoleKey> ConsoleKeys = new List<ConsoleKey>();
        #endregion
    }
}
