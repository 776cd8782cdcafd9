using System;

namespace RalvaNex.Helpers.Visualizer
{

    /// <summary> Struct holding a character and its color </summary>
    public struct DungeonSquare
    {
        /// <summary>
        /// The character is stored as a string, not a char.
        /// </summary>
        public string character;
        public ConsoleColor color;
        public ConsoleColor background;
    }
}
