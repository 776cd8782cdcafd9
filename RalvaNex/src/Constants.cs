using System;
using System.Collections.Generic;
using RalvaNex.Properties;
namespace RalvaNex
{
    /// <summary>
    /// This class contains constants used throughout the application.
    /// Many of them are drawn from the resources file for easier localization.
    /// </summary>
    public static class Constants
    {
        #region Colors
        // This is a convenient way to look up a variety of colors
        public static readonly Dictionary<string, ConsoleColor> ColorsDictionary = new Dictionary<string, ConsoleColor>()
        {
            {"Black", ConsoleColor.Black},
            {"Blue", ConsoleColor.Blue},
            {"Cyan", ConsoleColor.Cyan},
            {"DarkBlue", ConsoleColor.DarkBlue},
            {"DarkCyan", ConsoleColor.DarkCyan},
            {"DarkGray", ConsoleColor.DarkGray},
            {"DarkGreen", ConsoleColor.DarkGreen},
            {"DarkMagenta", ConsoleColor.DarkMagenta},
            {"DarkRed", ConsoleColor.DarkRed},
            {"DarkYellow", ConsoleColor.DarkYellow},
            {"Gray", ConsoleColor.Gray},
            {"Green", ConsoleColor.Green},
            {"Magenta", ConsoleColor.Magenta},
            {"Red", ConsoleColor.Red},
            {"White", ConsoleColor.White},
            {"Yellow", ConsoleColor.Yellow},
        };
        #endregion Colors

        #region Dimensions
        // Console height and width are the dimensions of the actual console
        public static readonly int ConsoleHeight = int.Parse(Resources.ConsoleHeight);
        /// <summary>
        /// Parsed once when the class is first used; a non-numeric resource throws there and makes
        /// the whole class unusable.
        /// </summary>
        public static readonly int ConsoleWidth = int.Parse(Resources.ConsoleWidth);

        // Dungeon dimensions should be less than the console dimensions
        public static readonly int DungeonHeight = int.Parse(Resources.DungeonHeight);
        /// <summary>
        /// These should stay smaller than the console dimensions so the map fits on screen.
        /// </summary>
        public static readonly int DungeonWidth = int.Parse(Resources.DungeonWidth);
        #endregion Dimensions

        #region ObjectsOfInterest
        public static readonly int NumberOfSwords = int.Parse(Resources.NumberOfSwords);
        public static readonly int NumberOfMonsters = int.Parse(Resources.NumberOfMonsters);

        // Stepping is moving between layers
        public static readonly string StepsImage = Resources.StepsImage;
        /// <summary>
        /// The resource value must be one of the ColorsDictionary names or type setup throws.
        /// </summary>
        public static readonly ConsoleColor StepUpColor = ColorsDictionary[Resources.StepUpColor];
        public static readonly ConsoleColor StepDownColor = ColorsDictionary[Resources.StepDownColor];


        // Used to show where the cursor is on the map
        public static readonly string CursorImage = Resources.CursorImage;
        #endregion ObjectsOfInterest

        #region Hints
        public static readonly string InvalidCommandText = Resources.InvalidCommandText;
        public static readonly string OKCommandText = Resources.OKCommandText;
        public static readonly string InvalidMoveText = Resources.InvalidMoveText;
        #endregion Hints

        #region GameConstants
        // For the Jump spell, how far you can jump
        public static readonly int JumpDistance = int.Parse(Resources.JumpDistance);
        #endregion GameConstants
    }
}
