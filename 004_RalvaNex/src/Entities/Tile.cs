/*
 * Base map cell for every entity. Position, colors, image, text and walkability are all stored in
 * a TileData object and read through these properties. Colors are kept in TileData as names and
 * converted with Constants.ColorsDictionary in both directions. Active is a plain field that only
 * the image/color/position constructor turns on. Move, Kill and IsVisuallySimilar give subclasses
 * and managers basic movement, a death trigger and a draw comparison.
 */
using System;
using System.Linq;
using System.Drawing;
using SelvoDex;
using RalvaNex.Enums;
using RalvaNex.Entities.Creatures;

namespace RalvaNex.Entities
{
    public class Tile
    {
        public Tile()
        {
            Initialize(0, 0);
        }

        public Tile(int x, int y)
        {
            Initialize(x, y);
        }

        public Tile(Point point)
        {
            Initialize(point.X, point.Y);
        }

        /// <summary>
        /// Stores the result of tileData.Clone() rather than the argument itself. Image, colors and
        /// Active are left to whatever that data holds.
        /// </summary>
        public Tile(Point point, TileData tileData)
        {
            TileData = (TileData)tileData.Clone();
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        /// This is the only constructor that sets Active to true. It also fixes the background to
        /// black.
        /// </summary>
        public Tile(string imageCharacter, ConsoleColor color, Point position)
        {
            ImageCharacter = imageCharacter;
            Color = color;
            Background = ConsoleColor.Black;
            Position = position;
            Active = true;
        }

        /// <summary>
        /// Point is a struct and the getter builds a new one each time, so changing the returned
        /// value does not move the tile; assign Position instead.
        /// </summary>
        public Point Position
        {
            get { return new Point(TileData.X, TileData.Y); }
            set
            {
                TileData.X = value.X;
                TileData.Y = value.Y;
            }
        }

        public bool Walkable
        {
            get { return TileData.Walkable; }
            set { TileData.Walkable = value; }
        }
        public int X
        {
            get { return TileData.X; }
            set { TileData.X = value; }
        }

        public int Y
        {
            get { return TileData.Y; }
            set { TileData.Y = value; }
        }

        /// <summary>
        /// The getter throws if ForeColor holds a name that is not a dictionary key. The setter
        /// does a linear reverse lookup, and a value not in the dictionary stores null, which makes
        /// the next get throw.
        /// </summary>
        public ConsoleColor Color
        {
            get
            {
                return Constants.ColorsDictionary[TileData.ForeColor];
            }
            set
            {
                TileData.ForeColor = Constants.ColorsDictionary.FirstOrDefault(x => x.Value == value).Key;
            }
        }

        public ConsoleColor Background
        {
            get
            {
                return Constants.ColorsDictionary[TileData.BackColor];
            }
            set
            {
                TileData.BackColor = Constants.ColorsDictionary.FirstOrDefault(x => x.Value == value).Key;
            }
        }
        // The display character for each tile
        public string ImageCharacter
        {
            get { return TileData.ImageCharacter; }
            set { TileData.ImageCharacter = value;}
        }

        public string Description
        {
            get { return TileData.Description; }
            set { TileData.Description = value; }
        }

        public string Name
        {
            get { return TileData.Name; }
            set { TileData.Name = value; }
        }

        protected TileData TileData = new TileData();
        public bool Active;

        /// <summary>
        /// Background is not set here.
        /// </summary>
        public void Initialize(int x, int y)
        {
            this.X = x;
            this.Y = y;
            ImageCharacter = "";
            Color = Constants.ColorsDictionary["White"];
            Description = "See Me!";
        }

        /// <summary>
        /// Only N, S, E and W change the coordinates; any other direction leaves the tile where it
        /// is. Y grows downward, so N with distance 2 from (5,5) gives (5,3).
        /// </summary>
        public void Move(Point point, Direction direction, int distance)
        {
            switch(direction)
            {
                case Direction.N:
                    TileData.Y -= distance;
                    break;

                case Direction.S:
                    TileData.Y += distance;
                    break;

                case Direction.E:
                    TileData.X += distance;
                    break;

                case Direction.W:
                    TileData.X -= distance;
                    break;
            }
        }

        /// <summary>
        /// Setting Hits to 0 goes through the Creature setter, which raises CreatureDeadEvent.
        /// </summary>
        public void Kill(Creature creature)
        {
            creature.Hits = 0;
        }

        /// <summary>
        /// Compares only foreground color and image character, not background. A null tile counts
        /// as similar.
        /// </summary>
        public bool IsVisuallySimilar(Tile tile)
        {
            if (tile != null)
            {
                if ((this.Color == tile.Color) && this.ImageCharacter == tile.ImageCharacter)
                    return true;
            }
            else
                return true;

            return false;
        }
    }
}
