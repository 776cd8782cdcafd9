/*
 * One console cell's look: its text plus foreground and background colors.
 */
using System;

namespace RalvaNex.Helpers.Visualizer
{
    public struct DungeonSquare
    {
        public string character;
        public ConsoleColor color;
        public ConsoleColor background;
    }
}
