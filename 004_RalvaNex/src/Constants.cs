/*
 * Reads game settings from the project resources once, when the class is first used, and exposes
 * them as typed static values. Numbers are parsed with Int32.Parse and color names are looked up
 * in ColorsDictionary. A resource that fails to parse, or names a color missing from the
 * dictionary, makes the type initializer throw on first access.
 */
using System;
using System.Collections.Generic;

namespace RalvaNex
{
    public static class Constants
    {
        /// <summary>
        /// Maps each of the 16 ConsoleColor names to its value. Color resources are looked up by
        /// name here, and Tile stores its colors as these names and converts them back here.
        /// </summary>
        public static readonly Dictionary<string, ConsoleColor> ColorsDictionary = new Dictionary<string, ConsoleColor>() 
        {{"Black", ConsoleColor.Black}, {"Blue", ConsoleColor.Blue}, {"Cyan", ConsoleColor.Cyan}, {"DarkBlue", ConsoleColor.DarkBlue},
        {"DarkCyan", ConsoleColor.DarkCyan}, {"DarkGray", ConsoleColor.DarkGray}, {"DarkGreen", ConsoleColor.DarkGreen},
        {"DarkMagenta", ConsoleColor.DarkMagenta}, {"DarkRed", ConsoleColor.DarkRed}, {"DarkYellow", ConsoleColor.DarkYellow},
        {"Gray", ConsoleColor.Gray}, {"Green", ConsoleColor.Green}, {"Magenta", ConsoleColor.Magenta}, {"Red", ConsoleColor.Red},
        {"White", ConsoleColor.White}, {"Yellow", ConsoleColor.Yellow}};

        /// <summary>
        /// Int32.Parse throws if the resource text is not a plain integer, and that failure
        /// surfaces as a TypeInitializationException the first time Constants is touched.
        /// </summary>
        public static readonly int ConsoleHeight = Int32.Parse(Properties.Resources.ConsoleHeight);
        public static readonly int ConsoleWidth = Int32.Parse(Properties.Resources.ConsoleWidth);

        public static readonly int DungeonHeight = Int32.Parse(Properties.Resources.DungeonHeight);
        public static readonly int DungeonWidth = Int32.Parse(Properties.Resources.DungeonWidth);

        public static readonly int NumberOfSwords = Int32.Parse(Properties.Resources.NumberOfSwords);

        public static readonly int NumberOfMonsters = Int32.Parse(Properties.Resources.NumberOfMonsters);

        public static readonly string StepsImage = Properties.Resources.StepsImage;
        public static readonly string CursorImage = Properties.Resources.CursorImage;

        /// <summary>
        /// Static initializers run in textual order, so these lookups must stay below
        /// ColorsDictionary or they would read a null dictionary.
        /// </summary>
        public static readonly ConsoleColor StepUpColor = ColorsDictionary[Properties.Resources.StepUpColor];
        public static readonly ConsoleColor StepDownColor = ColorsDictionary[Properties.Resources.StepDownColor];

        public static readonly string InvalidCommandText = Properties.Resources.InvalidCommandText;
        public static readonly string OKCommandText = Properties.Resources.OKCommandText;
        public static readonly string InvalidMoveText = Properties.Resources.InvalidMoveText;

        /// <summary>
        /// Parsed the same way as the sizes above.
        /// </summary>
        public static readonly int JumpDistance = Int32.Parse(Properties.Resources.JumpDistance); 
    }
}
