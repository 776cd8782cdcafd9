/*
 * Defines the data model that Files reads and writes. ObjectData supplies a name and description.
 * DungeonData gathers keyed tile definitions, sound paths, text contents and level entries.
 * TileData describes one cell with a character, colors, a position and walkability, and
 * CreatureData adds a hit count and named flags.
 */
using System;
using System.Collections.Generic;

namespace SelvoDex
{
    public class ObjectData
    {
        public string Name;
        public string Description;
    }

    public class DungeonData : ObjectData
    {
        public int Seed;

        public Dictionary<string, TileData> Players = new Dictionary<string, TileData>();
        public Dictionary<string, TileData> Creatures = new Dictionary<string, TileData>();
        public Dictionary<string, TileData> Props = new Dictionary<string, TileData>();
        public Dictionary<string, TileData> Tiles = new Dictionary<string, TileData>();
        public Dictionary<string, string> Sounds = new Dictionary<string, string>(); //filename, filepath
        public List<string> Levels = new List<string>();
        /// <summary>
        /// Maps a text key to the full file contents that ReadDataFromXML loaded, not to a path.
        /// </summary>
        public Dictionary<string, string> Texts = new Dictionary<string, string>();
    }

    public class TileData : ObjectData, ICloneable
    {
        public string ImageCharacter;
        public string ForeColor;
        public string BackColor;

        public int X, Y;

        public bool Walkable;

        /// <summary>
        /// Walkable defaults to true, so a deserialized tile file without a Walkable element stays
        /// walkable.
        /// </summary>
        public TileData() : base()
        {
            Walkable = true;
        }

        /// <summary>
        /// Copies field by field into a new TileData; the strings are shared, which is harmless
        /// because strings are immutable.
        /// </summary>
        public object Clone()
        {
            return new TileData()
            {
                Name = this.Name,
                Description = this.Description,
                ImageCharacter = this.ImageCharacter,
                BackColor = this.BackColor,
                ForeColor = this.ForeColor,
                X = this.X,
                Y = this.Y,
                Walkable = this.Walkable
            };
        }
    }

    public class CreatureData : TileData
    {
        public int Hits;

        public Dictionary<string, bool> Flags = new Dictionary<string, bool>();
    }
}
