/*
 * A grid tile that keeps its position, glyph and colour in a TileData record, and every property
 * reads and writes that record rather than fields of its own. Colours are stored as keys of the
 * engine's colour dictionary and turned back into ConsoleColor values on read. Move shifts the
 * stored coordinates by a direction and a distance. Kill sets a creature's hits to zero.
 * IsVisuallySimilar compares glyph and colour.
 */
using System;
using System.Drawing;
using System.Linq;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Tile
    {
        /// <summary>
        /// Backing record for all tile state; derived types such as Stairwell set their colour
        /// through the Color property, which writes into it.
        /// </summary>
        protected TileData TileData = new TileData();
        public Point Position
        {
            get
            {
                // A fresh Point is built on each read, so changing the returned value does not
                // move the tile; assign Position instead.
                return new Point(TileData.X, TileData.Y);
            }

            set
            {
                TileData.X = value.X;
                TileData.Y = value.Y;
            }
        }

        public int X
        {
            get
            {
                return TileData.X;
            }

            set
            {
                TileData.X = value;
            }
        }

        public int Y
        {
            get
            {
                return TileData.Y;
            }

            set
            {
                TileData.Y = value;
            }
        }

        public ConsoleColor Color
        {
            get
            {
                return ReallyReallyReallySimpleRoguelikeEngine.Constants.ColorsDictionary[TileData.Color];
            }

            set
            {
                // Reverse lookup: stores the first key found whose colour equals the value, so the
                // getter can map it back through the same dictionary.
                TileData.Color = ReallyReallyReallySimpleRoguelikeEngine.Constants.ColorsDictionary.FirstOrDefault(x => x.Value == value).Key;
            }
        }

        public string ImageCharacter
        {
            get
            {
                return TileData.ImageCharacter;
            }

            set
            {
                TileData.ImageCharacter = value;
            }
        }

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
        /// Unlike the other constructors, this one sets glyph, colour and position directly and
        /// does not go through Initialize.
        /// </summary>
        public Tile(string imageCharacter, ConsoleColor color, Point position)
        {
            this.ImageCharacter = imageCharacter;
            this.Color = color;
            this.Position = position;
        }

        /// <summary>
        /// Sets the position, an empty glyph and the dictionary's White colour.
        /// </summary>
        public void Initialize(int x, int y)
        {
            X = x;
            Y = y;

            ImageCharacter = "";
            Color = ReallyReallyReallySimpleRoguelikeEngine.Constants.ColorsDictionary["White"];
        }

        public void Move(Point point, Direction direction, int distance)
        {
            // Only N, S, E and W change the coordinates, and the diagonal and default cases leave
            // the tile where it is. N lowers Y, so Y grows downward. Example: from (5, 5), W with
            // distance 2 gives (3, 5).
            switch (direction)
            {
                case Direction.N:
                    this.TileData.Y -= distance;
                    break;
                case Direction.S:
                    this.TileData.Y += distance;
                    break;
                case Direction.E:
                    this.TileData.X += distance;
                    break;
                case Direction.W:
                    this.TileData.X -= distance;
                    break;
                case Direction.NE:
                    break;
                case Direction.SE:
                    break;
                case Direction.SW:
                    break;
                default:
                    break;
            }
        }

        public void Kill(Creature creature)
        {
            creature.Hits = 0;
        }

        public bool IsVisuallySimilar(Tile tile)
        {
            // A null argument returns true; otherwise both colour and glyph must match.
            if (tile != null)
            {
                if (this.Color == tile.Color && this.ImageCharacter == tile.ImageCharacter)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
    }
}
