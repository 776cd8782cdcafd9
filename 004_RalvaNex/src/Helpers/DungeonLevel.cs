/*
 * One level of the map, held as a stack of 2D tile grids with one grid per Layers value. Layer 0
 * holds Floor tiles, higher layers hold placed objects, and lookups scan from the top layer down.
 * The movement, trap and monster-placement checks all read the layers of a square. Building the
 * level reads "Floor" and "Wall" templates from DungeonManager.Instance, so that data must be
 * loaded before construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Entities;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Managers;
using SelvoDex;

namespace RalvaNex.Helpers
{
    public class DungeonLevel
    {
        public LevelData Data;


        public IList<Tile> walls;

        /// <summary>
        /// Indexed by (int)Layers; each grid is addressed [x, y].
        /// </summary>
        public List<Tile[,]> layers = new List<Tile[,]>();
        public Tile OpenTile;

        public int level = 0;

        /// <summary>
        /// The map is built immediately, so the tile templates must already be loaded.
        /// </summary>
        public DungeonLevel(int level, int xMax, int yMax)
        {
            this.level = level;
            walls = new List<Tile>();
            for (int i = 0; i < Enum.GetNames(typeof(Layers)).Count(); i++)
            {
                layers.Add(new Tile[xMax, yMax]);
            }
            OpenTile = new Tile();
            BuildRandomDungeon();
        }

        public override string ToString()
        {
            return "Dungeon Level: " + level.ToString();
        }

        private void InitializeTiles()
        {
            for (int y = 0; y < Constants.DungeonHeight; y++)
            {
                for (int x = 0; x < Constants.DungeonWidth; x++)
                {
                    layers[0][x, y] = new Tile(new Point(x, y), DungeonManager.Instance.Dungeon.Data.Tiles["Floor"]);
                }
            }
        }

        /// <summary>
        /// Offsets a copy of the position, since Point is a struct. N lowers Y, so (4,4) moved
        /// north by 2 becomes (4,2). Any direction other than N, S, E or W hits default and returns
        /// the position unchanged.
        /// </summary>
        public static Point GetNewPosition(Point position, Direction direction, int distance)
        {
            Point newPosition = position;
            switch (direction)
            {
                case Direction.N:
                    newPosition.Y -= distance;
                    break;
                case Direction.S:
                    newPosition.Y += distance;
                    break;
                case Direction.E:
                    newPosition.X += distance;
                    break;
                case Direction.W:
                    newPosition.X -= distance;
                    break;
                default:
                    break;
            }
            return newPosition;
        }

        /// <summary>
        /// Lays floor on layer 0, then records a Wall tile for each square of the outer rows and
        /// columns in the walls list, kept apart from the layer grids.
        /// </summary>
        private void BuildRandomDungeon()
        {
            InitializeTiles();
                
            // Build the top and bottom 
            for (int x = 0; x < Constants.DungeonWidth; x++)
            {
                Tile wallTop = new Tile(new Point(x, 0), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wallTop);

                Tile wallBottom = new Tile(new Point(x, Constants.DungeonHeight - 1), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wallBottom);
            }

            // Put walls along the left and right sides
            for (int y = 0; y < Constants.DungeonHeight; y++)
            {
                Tile wallLeft = new Tile(new Point(0, y), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wallLeft);

                Tile wallRight = new Tile(new Point(Constants.DungeonWidth - 1, y), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wallRight);
            }
        }

        /// <summary>
        /// Out-of-bounds points return false before any array access. Inside the map, one
        /// unwalkable tile on any layer blocks the square.
        /// </summary>
        public bool IsOKToMove(Point p)
        {
            bool isOK = false;

            if (IsInBounds(p))
            {
                isOK = true;

                List<object> tiles = GetTiles(p);

                foreach (object item in tiles)
                {
                    Tile t = (Tile)item;
                    if (!t.Walkable)
                    {
                        isOK = false;
                    }
                }
            }

            return isOK;
        }

        /// <summary>
        /// Looks for a Trap on any layer of the square; out-of-bounds points report no trap.
        /// </summary>
        public bool SquareContainsTrap(Point p)
        {
            bool squareContains = false;

            if (IsInBounds(p))
            {
                List<object> tiles = GetTiles(p);

                if (tiles.OfType<Trap>().Count() > 0)
                {
                    squareContains = true;
                }
            }

            return squareContains;
        }

        /// <summary>
        /// Check if this point is valid (inside of the map).
        /// </summary>
        public bool IsInBounds(Point p)
        {
            return (p.X >= 0 && p.X < Constants.DungeonWidth && p.Y >= 0 &&
                p.Y < Constants.DungeonHeight);
        }

        /// <summary>
        /// Clamps a Point to be within the dungeon bounds
        /// </summary>
        public static Point ClampToDungeon(Point p, bool insideWalls = false)
        {
            // If the tiles on the far end of the map are walls and whatnot, we 
            // sometimes need to avoid actually touching them.
            if (insideWalls)
            {
                // Keeps the border row and column out of range, so X stays between 1 and width -
                // 2. For example, x = -4 becomes 1 and x = width + 3 becomes width - 2.
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 2), 1);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 2), 1);
            }
            else
            {
                // Otherwise the whole grid is allowed, so X stays between 0 and width - 1.
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 1), 0);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 1), 0);
            }
            return p;
        }

        internal void AddTile(Tile t, Layers layer)
        {
            // Placed at the tile's own X and Y, overwriting whatever that layer already held
            // there.
            layers[(int)layer][t.X, t.Y] = t;
        }

        internal object GetTile(Point point, Layers layer)
        {
            return layers[(int)layer][point.X, point.Y];
        }

        /// <summary>
        /// Returns the first occupant found scanning from the highest layer down, or null if every
        /// layer is empty at that point.
        /// </summary>
        internal object GetTopTile(Point point)
        {
            for (int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    return layers[i][point.X, point.Y];
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same top-down order as GetTopTile, so the first element is the topmost tile.
        /// </summary>
        internal List<object> GetTiles(Point point)
        {
            List<object> tiles = new List<object>();

            for (int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    tiles.Add(layers[i][point.X, point.Y]);
                }
            }
            return tiles;
        }

        /// <summary>
        /// Empties every layer above 0 and refills layer 0 with new floor tiles; the walls list is
        /// left as it is.
        /// </summary>
        internal void Clear()
        {
            for (int y = 0; y < Constants.DungeonHeight; y++)
            {
                for (int x = 0; x < Constants.DungeonWidth; x++)
                {
                    for (int i = 1; i < Enum.GetNames(typeof(Layers)).Count(); i++)
                    {
                        layers[i][x, y] = null;
                    }

                }
            }
            InitializeTiles();
        }

        internal void AddStairwell(Stairwell stairwell, Layers layer)
        {
            layers[(int)layer][stairwell.X, stairwell.Y] = stairwell;
        }

        /// <summary>
        /// Clearing before adding keeps monsters and props from earlier calls from piling up.
        /// </summary>
        public void CreateRandomDungeonObjects()
        {
            // Add monsters
            DungeonManager.Instance.CreatureManager.ClearMonsters();
            DungeonManager.Instance.CreatureManager.AddRandomMonstersByLevel();

            // Add points, traps, weapons, stairs, etc
            DungeonManager.Instance.PropManager.ClearProps();
            DungeonManager.Instance.PropManager.AddProps();
        }

        /// <summary>
        /// Draws random squares from DungeonBuilderRandom until one passes IsOKToMove. When monster
        /// placement is requested and the top tile is unsuitable, it recurses for a new point. At
        /// least one qualifying square must exist for the search to end.
        /// </summary>
        public Point GetValidRandomPoint(bool callIsOkToPlaceMonster)
        {
            Point point;
            do
            {
                point = new Point(DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonWidth), DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonHeight));
            } while (!IsOKToMove(point));

            if (callIsOkToPlaceMonster && !IsOKToPlaceMonster(point))
            {
                point = GetValidRandomPoint(true);
            }

            return point;
        }

        /// <summary>
        /// Judged on the top tile only: a stairwell, the player, another monster or an unwalkable
        /// tile rejects the square.
        /// </summary>
        public bool IsOKToPlaceMonster(Point p)
        {
            object t = GetTopTile(p);
            Tile tile = (Tile)t;

            // Don't place a monster on top of any of these features.
            if (t is Stairwell || t is Player || t is Monster || tile.Walkable == false)
            {
                return false;
            }
            else
            {
                return true;
            }
        }   
    }
}
