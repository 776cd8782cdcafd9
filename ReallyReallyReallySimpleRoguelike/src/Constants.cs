/*
 * Holds the game's shared settings and enums. Sizes, prop counts, images, colours and message
 * texts are read from the Resources strings when Constants is first used, and numbers are parsed
 * with int.Parse. Colour settings are stored as names and turned into ConsoleColor through
 * ColorsDictionary. The enums below name directions, stair directions, sounds, player actions,
 * text alignments and camera shapes for the rest of the game.
 */
using System;
using System.Collections.Generic;
using ReallyReallyReallySimpleRoguelike.Properties;

namespace ReallyReallyReallySimpleRoguelike
{
    public static class Constants
    {
        /// <summary>
        /// Maps the colour names used in the resource strings to ConsoleColor values. The key is
        /// spelled "DarkGrey" even though the enum member is DarkGray, so resources must use that
        /// spelling.
        /// </summary>
        public static readonly Dictionary<string, ConsoleColor> ColorsDictionary =
            new Dictionary<string, ConsoleColor>{{"Black", ConsoleColor.Black},
                                                 {"Blue", ConsoleColor.Blue},
                                                 {"Cyan", ConsoleColor.Cyan},
                                                 {"DarkBlue", ConsoleColor.DarkBlue},
                                                 {"DarkCyan", ConsoleColor.DarkCyan},
                                                 {"DarkGrey", ConsoleColor.DarkGray},
                                                 {"DarkGreen", ConsoleColor.DarkGreen},
                                                 {"DarkMagenta", ConsoleColor.DarkMagenta},
                                                 {"DarkRed", ConsoleColor.DarkRed},
                                                 {"DarkYellow", ConsoleColor.DarkYellow},
                                                 {"Gray", ConsoleColor.Gray},
                                                 {"Green", ConsoleColor.Green},
                                                 {"Magenta", ConsoleColor.Magenta},
                                                 {"Red", ConsoleColor.Red},
                                                 {"White", ConsoleColor.White},
                                                 {"Yellow", ConsoleColor.Yellow}};

        //Sizing and Appearance
        public static readonly int ConsoleHeight = int.Parse(Resources.ConsoleHeight);
        /// <summary>
        /// Each int.Parse runs during type initialisation, so a resource value that is not an
        /// integer makes the first access to Constants throw a TypeInitializationException.
        /// </summary>
        public static readonly int ConsoleWidth = int.Parse(Resources.ConsoleWidth);
        public static readonly int DungeonHeight = int.Parse(Resources.DungeonHeight);
        public static readonly int DungeonWidth = int.Parse(Resources.DungeonWidth);

        //Props
        public static readonly int NumberOfSwords = int.Parse(Resources.NumberOfSwords);
        public static readonly int NumberOfMonsters = int.Parse(Resources.NumberOfMonsters);
        public static readonly string StepsImage = Resources.StepsImage;

        public static readonly string CursorImage = Resources.CursorImage;
        /// <summary>
        /// Static initialisers run in textual order and ColorsDictionary is declared above, so it
        /// is filled before this lookup. A colour name that is not a key, such as "DarkGray",
        /// throws during type initialisation.
        /// </summary>
        public static readonly ConsoleColor StepUpColor = ColorsDictionary[Resources.StepUpColor];
        public static readonly ConsoleColor StepDownColor = ColorsDictionary[Resources.StepDownColor];

        //Text
        public static readonly string InvalidCommandText = Resources.InvalidCommandText;
        public static readonly string OKCommandText = Resources.OKCommandText;
        public static readonly string InvalidMoveText = Resources.InvalidMoveText;
        public static readonly int JumpDistance = int.Parse(Resources.JumpDistance);
    }

    public enum Direction
    {
        /// <summary>
        /// Player.GetNewPosition only moves for N, S, E and W, and the diagonal values leave the
        /// position unchanged there.
        /// </summary>
        N, NE, E, SE, S, SW, W, NW
    }

    public enum StepDirection
    {
        Up, Down, Unknown
    }

    public enum SoundList
    {
        Battle, Pluck
    }

    public enum Actions
    {
        North, South, East, West, JumpNorth, JumpSouth, JumpEast, JumpWest, ShootNorth, ShootSouth, ShootEast, ShootWest, Pick, Drop, Wait, Quit, Help, SoundToggle,
        FollowToggle, ChangeAnimationSpeed
    }

    public enum TextAlignment
    {
        /// <summary>
        /// Panel.Write truncates Single text, pads Center text to the inner width, and word-wraps
        /// Multi text.
        /// </summary>
        Single,
        Center,
        Multi
    }

    public enum CameraType
    {
        Square,
        Rounded
    }
}
