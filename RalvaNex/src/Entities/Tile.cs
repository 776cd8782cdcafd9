/*
 * Wraps a TileData record so a map cell can be read and changed through typed properties: position
 * as X, Y or a Point, and colors as ConsoleColor values stored as their names from
 * Constants.ColorsDictionary. Constructors either set defaults, clone a template TileData, or take
 * an image, color and position directly. Move shifts the stored coordinates, and IsVisuallySimilar
 * compares image and color.
 */
using System;
using System.Linq;
using RalvaNex.Enums;
using System.Drawing;
using SelvoDex;

namespace RalvaNex.Entities
{
    /// <summary>
    /// Creates colored text to output to the dungeon.
    /// </summary>
    public class Tile
    {

        #region Properties
        public Point Position
        {
            // A new Point is returned each time, so changing the returned value does not move the
            // tile; assign Position instead.
            get { return new Point(TileData.X, TileData.Y); }
            set
            {
                TileData.X = value.X;
                TileData.Y = value.Y;
            }
        }

        /// <summary>
        /// Only the image-and-color constructor sets this to true; the other constructors leave it
        /// false.
        /// </summary>
        public bool Active;

        public bool Walkable
        {
            get { return TileData.Walkable; }
            set
            {
                TileData.Walkable = value;
            }
        }

        public int X
        {
            get { return TileData.X; }
            set
            {
                TileData.X = value;
            }
        }

        public int Y
        {
            get { return TileData.Y; }
            set
            {
                TileData.Y = value;
            }
        }

        public ConsoleColor Color
        {
            // Throws if the stored name is not a key in ColorsDictionary.
            get { return Constants.ColorsDictionary[TileData.ForeColor]; }
            // Reverse lookup from color to name, e.g. ConsoleColor.Red stores "Red"; a value with
            // no entry in the dictionary would store a null name.
            set { TileData.ForeColor = Constants.ColorsDictionary.FirstOrDefault(x => x.Value == value).Key; }
        }

        public ConsoleColor Background
        {
            get { return Constants.ColorsDictionary[TileData.BackColor]; }
            set { TileData.BackColor = Constants.ColorsDictionary.FirstOrDefault(x => x.Value == value).Key; }
        }

        public string ImageCharacter
        {
            get { return TileData.ImageCharacter; }
            set
            {
                TileData.ImageCharacter = value;
            }
        }

        public string Description
        {
            get { return TileData.Description; }
            set
            {
                TileData.Description = value;
            }
        }

        public string Name
        {
            get { return TileData.Name; }
            set
            {
                TileData.Name = value;
            }

        }

        protected TileData TileData = new TileData();

        #endregion

        #region Constructors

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

        public Tile(Point point, TileData tileData)
        {
            // Clone returns object, hence the cast; the tile then keeps its own copy, and only its
            // position is overwritten.
            TileData = (TileData)tileData.Clone();
            this.X = point.X;
            this.Y = point.Y;

        }

        public Tile(string imageCharacter, ConsoleColor color, Point position)
        {
            ImageCharacter = imageCharacter;
            Color = color;
            Background = ConsoleColor.Black;
            Position = position;
            this.Active = true;
        }

        #endregion

        private void Initialize(int x, int y)
        {
            X = x;
            Y = y;
            // Background is not set here, so reading Background on such a tile depends on
            // TileData's default BackColor.
            ImageCharacter = "";
            Color = Constants.ColorsDictionary["White"];
            // Useful for debugging
            Description = "See Me!";
        }

        #region Moving
        public void Move(Point point, Direction direction, int distance)
        {

            // Figure out the new position based on the vector for the given direction
            switch (direction)
            {
                // Y grows downward: N from (4,4) with distance 2 gives (4,2). Only the four
                // straight directions change the position; any other direction leaves it as it
                // was.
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
        #endregion

        public void KillCreature(Creatures.Creature creature)
        {
            // Goes through the Hits setter, so the creature's Died event fires.
            creature.Hits = 0;
        }

        public bool IsVisuallySimilar(Tile tile)
        {
            if (tile != null)
            {
                if (Color == tile.Color)
                    if (ImageCharacter == tile.ImageCharacter)
                        return true;
            }
            else
            {
                // A null tile counts as similar, so the method returns true.
                return true;
            }
            return false;
        }

    }
}
