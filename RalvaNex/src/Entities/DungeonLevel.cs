/*
 * Represents one dungeon level as a stack of tile grids, one per Layers value, each indexed [x,
 * y]. Construction fills the base layer with Floor tiles. The border walls go into the separate
 * walls list, not into the layer grids. Lookups such as IsOKToMove, GetTopTile and GetTiles scan
 * the layers from the top down. Clear empties every layer above the base and refills the base with
 * new floors. Random placement draws from the dungeon's seeded DungeonBuilderRandom.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;
using RalvaNex.Helpers;
using RalvaNex.Managers;
using RalvaNex.Properties;
using SelvoDex;
using RalvaNex.Enums;

namespace RalvaNex.Entities
{

	public class DungeonLevel
	{
        public IList<Tile> walls;
        public LevelData Data;
        

        /// <summary>
        /// Position in this list equals (int)Layers, so AddTile and GetTile can index it with the
        /// enum value.
        /// </summary>
        public List<Tile[,]> layers = new List<Tile[,]>();

        public DungeonLevel(int level, int xMax, int yMax)
        {
            this.level = level;
            walls = new List<Tile>();

            for (int layer = 0; layer < Enum.GetNames(typeof(Layers)).Count(); layer++)
            {
                layers.Add(new Tile[xMax, yMax]);
            }

            // BuildRandomDungeon reads GameManager.Instance.Dungeon.Data.Tiles, so that data has
            // to be loaded before a level is constructed.
            BuildRandomDungeon();
        }

        public override string ToString()
        {
            return Strings.Level + " " + level;
        }

        /// <summary>
        /// Loops over the Constants dimensions with j as x and i as y, giving each cell of layer 0
        /// a new Floor built from the "Floor" tile data.
        /// </summary>
        private void InitializeTiles()
        {
            for (int i = 0; i < Constants.DungeonHeight; i++)
            {
                for (int j = 0; j < Constants.DungeonWidth; j++)
                {
                    Floor floor = new Floor(new Point(j, i), GameManager.Instance.Dungeon.Data.Tiles["Floor"]);
                    layers[0][j, i] = floor;
                }
            }
        }

        private int level;

        /// <summary>
        /// Only N, S, E and W change the point; any other Direction value returns it unchanged. Y
        /// grows downward, so (5,5) moved N by 2 gives (5,3). Point is a struct, so the caller's
        /// value is not altered.
        /// </summary>
        public static Point GetNewPosition(Point position, Enums.Direction direction, int distance)
        {
            Point result = position;
            switch (direction)
            {
                case Direction.N:
                    result.Y -= distance;
                    break;
                case Direction.S:
                    result.Y += distance;
                    break;
                case Direction.E:
                    result.X += distance;
                    break;
                case Direction.W:
                    result.X -= distance;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Adds the top row (y = 0), the bottom row (y = DungeonHeight - 1), and the left and right
        /// columns. Corner positions are added twice, once by each loop.
        /// </summary>
        private void BuildRandomDungeon()
        {
            InitializeTiles();

            //set up border
            for (int i = 0; i < Constants.DungeonWidth; i++)
            {
                Tile wall = new Tile(new Point(i, 0),  GameManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wall);
                Tile wall2 = new Tile(new Point(i, Constants.DungeonHeight - 1), GameManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wall2);
            }

            for (int i = 0; i < Constants.DungeonHeight; i++)
            {
                Tile wall = new Tile(new Point(0, i), GameManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wall);
                Tile wall2 = new Tile(new Point(Constants.DungeonWidth - 1, i), GameManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(wall2);
            }
        }

        /// <summary>
        /// An out-of-bounds point is refused. An in-bounds point is accepted unless a tile in any
        /// layer there is not Walkable. A cell with no tiles at all is accepted.
        /// </summary>
        public bool IsOKToMove(Point point)
        {
            bool result = false;
            if (IsInBounds(point))
            {
                result = true;
                List<Tile> inSquare = GetTiles(point);
                //if any of the objects in the top square are not walkable, don't allow it.
                foreach (var tile in inSquare)
                {
                    if (!tile.Walkable)
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of tileType does not count.
        /// </summary>
        public bool SquareContainsTile(Point p, Type tileType)
        {
            bool result = false;
            if (IsInBounds(p))
            {
                List<Tile> inSquare = GetTiles(p);
                if (inSquare.Where(t => t.GetType() == tileType).Any())
                {
                    result = true;
                }
            }
            return result;
        }

        public bool IsInBounds(Point position)
		{
			return (position.X >= 0) && (position.X < Constants.DungeonWidth) &&
				(position.Y >= 0) && (position.Y < Constants.DungeonHeight);
		}

		/// <summary>
		/// With insideWalls set, coordinates are limited to 1 through Width - 2 (and Height - 2),
		/// which keeps them off the border ring. A negative x becomes 1, or 0 without insideWalls.
		/// </summary>
		public static Point ClampToDungeon(Point p, bool insideWalls = false)
		{
            if (insideWalls)
            {
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 2), 1);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 2), 1);
            }
            else
            {
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 1), 0);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 1), 0);
            }
			return p;
		}

        /// <summary>
        /// Stores the tile at its own X and Y, replacing whatever was in that cell of the layer.
        /// </summary>
        internal void AddTile(Tile t, Layers layer)
        {

            layers[(int)layer][t.X, t.Y] = t;
        }

        /// <summary>
        /// The point must be in bounds; otherwise the array throws IndexOutOfRangeException.
        /// Callers cast the returned object, for example to Floor.
        /// </summary>
        internal object GetTile(Point point, Layers layer)
        {
            return layers[(int)layer][point.X, point.Y];
        }

        /// <summary>
        /// Returns the tile in the highest non-null layer, or null when every layer at the point is
        /// empty.
        /// </summary>
        internal object GetTopTile(Point point)
        {
            Tile tile = null;
            for (int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    tile = layers[i][point.X, point.Y];
                    return tile;
                }
            }
            return tile;
        }

        /// <summary>
        /// Tiles are listed from the top layer down; empty layers are skipped.
        /// </summary>
        internal List<Tile> GetTiles(Point point)
        {
            var tileList = new List<Tile>();
            for (int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    tileList.Add(layers[i][point.X, point.Y]);
                }
            }
            return tileList;
        }

        /// <summary>
        /// Starts at layer 1 so the base layer is left for InitializeTiles, which replaces it with
        /// new Floor objects.
        /// </summary>
        internal void Clear()
        {
			for (int i = 0; i < Constants.DungeonHeight; i++)
			{
                for (int j = 0; j < Constants.DungeonWidth; j++)
                {
                    for (int layer = 1; layer < Enum.GetNames(typeof(Layers)).Count(); layer++)
                    {
                        layers[layer][j, i] = null;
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
        /// Monsters are cleared and repopulated first, then props.
        /// </summary>
        public void CreateRandomDungeonObjects()
        {
            GameManager.Instance.CreatureManager.ClearMonsters();
            GameManager.Instance.CreatureManager.AddRandomMonstersByLevel();
            GameManager.Instance.PropManager.ClearProps();
            GameManager.Instance.PropManager.AddProps();
        }

        /// <summary>
        /// Draws candidates from DungeonBuilderRandom until IsOKToMove accepts one, so the results
        /// follow the seed. When checkForSpecialTiles is set and IsOKToPlaceMonster rejects the
        /// point, the method calls itself for a completely new point. Each retry uses up more
        /// random numbers.
        /// </summary>
        public Point GetValidRandomPoint(bool checkForSpecialTiles)
        {
            Random r = GameManager.Instance.Dungeon.DungeonBuilderRandom;
            Point p;
            do
            {
                p = new Point(r.Next(Constants.DungeonWidth), r.Next(Constants.DungeonHeight));
            } while (!IsOKToMove(p));
            if (checkForSpecialTiles)
            {
                if(! IsOKToPlaceMonster(p))
                {
                    p = GetValidRandomPoint(true);
                }
            }

            return p;
        }

        /// <summary>
        /// Checks only the topmost tile. It refuses weapons, stairwells, the player, monsters and
        /// anything not Walkable.
        /// </summary>
        public bool IsOKToPlaceMonster(Point p)
        {
            var location = GetTopTile(p);
            var tile = (Tile) location;
            if (location is Weapon || location is Stairwell || location is Player || location is Monster || !tile.Walkable)
            {
                return false;
            }
            return true;
        }

    }
}
