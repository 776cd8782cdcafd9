/*
 * Holds one dungeon level as a stack of tile grids, one grid per Layers value, plus a separate
 * list of border wall tiles. Construction fills the Background grid with floor tiles and builds
 * the walls from DungeonManager.Instance.Dungeon.Data, so that data must be loaded first.
 * Movement, trap and placement queries read every layer at a point. Clear empties the upper
 * layers, and the managers must then write props, walls and creatures back in before drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RalvaNex.Enums;
using RalvaNex.Managers;
using RalvaNex.Entities.Props;
using RalvaNex.Entities.Creatures;
using RalvaNex.Helpers.Visualizer;
using SelvoDex;

namespace RalvaNex.Entities
{
    public class DungeonLevel
    {
        public LevelData Data; //information about the loaded level
        /// <summary>
        /// Walls stay outside layers until PropManager.PropsToTiles copies them into the Prop layer
        /// on each redraw.
        /// </summary>
        public IList<Tile> walls; //the 4 outer walls
        public Tile OpenTile; //The default tile "filling" all empty spaces.

        public int level; //current dungeon level
        /// <summary>
        /// Indexed by the integer value of a Layers member; a higher index counts as nearer the top
        /// in GetTopTile and GetTiles.
        /// </summary>
        public List<Tile[,]> layers = new List<Tile[,]>(); //all entities (including ground) is put into tiles and stored in this object

        /// <summary>
        /// xMax and yMax size the grids, but filling uses Constants.DungeonWidth and DungeonHeight,
        /// so the grids must be at least that large. Indexing by (int)layer needs the Layers values
        /// to run from 0 without gaps.
        /// </summary>
        public DungeonLevel(int level, int xMax, int yMax)
        {
            this.level = level;

            walls = new List<Tile>();
            for (int i = 0; i < Enum.GetNames(typeof(Layers)).Count(); i++)
                layers.Add(new Tile[xMax, yMax]);

            OpenTile = new Tile();

            BuildRandomDungeon();

        }
        public override string ToString()
        {
            return "Dungeon Level: " + level;
        }

        private void InitializeTiles()
        {
            // Gives every square a fresh floor tile in the Background grid, so that layer always
            // has a tile at any in-bounds point.
            for (int y = 0; y < Constants.DungeonHeight; y++)
                for (int x = 0; x < Constants.DungeonWidth; x++)
                {
                    // The Point is built as (x, y), matching the array slot [x, y].
                    layers[(int) Layers.Background][x, y] = new Tile(new Point(x, y), DungeonManager.Instance.Dungeon.Data.Tiles["Floor"]);
                } 
        }

        /// <summary>
        /// Point is a struct, so result is a copy and the argument is untouched. N lowers Y because
        /// the north wall sits at row 0. For example, (5,5) moving S by 2 gives (5,7). Any other
        /// Direction value returns the position unchanged, and the result is not bounds-checked.
        /// </summary>
        public static Point GetNewPosition(Point position, Direction direction, int distance)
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
        /// Corner squares get two wall tiles, one from each loop. Both share a slot, so when
        /// written into a layer the later one overwrites the earlier.
        /// </summary>
        private void BuildRandomDungeon()
        {
            //Level consist of background tiles
            InitializeTiles();
            //and "walls", the 4 outer walls of the level

            for (int i = 0; i < Constants.DungeonWidth; i++)
            {
                Tile northWall = new Tile(new Point(i, 0), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(northWall);

                Tile southWall = new Tile(new Point(i, Constants.DungeonHeight - 1), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(southWall);

            }

            for (int j = 0; j < Constants.DungeonHeight; j++)
            {

                Tile westWall = new Tile(new Point(0, j), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(westWall);

                Tile eastWall = new Tile(new Point(Constants.DungeonWidth - 1, j), DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]);
                walls.Add(eastWall);
            }
        }

        /// <summary>
        /// Out-of-bounds points are rejected before GetTiles, which would otherwise index past the
        /// grids. Inside the bounds, one non-walkable tile in any layer blocks the square.
        /// </summary>
        public bool IsOKToMove(Point point)
        {
            bool retVal = false;

            if (IsInBounds(point))
            {
                retVal = true;

                //Check if one of the tiles at selected position are not walkable
                List<object> tilesAtPosition = GetTiles(point);
                foreach (Tile t in tilesAtPosition)
                    if (t.Walkable == false)
                        retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// True when any layer at the point holds a Trap; points outside the bounds always give
        /// false.
        /// </summary>
        public bool SquareContainsTrap(Point p)
        {
            bool isTrap = false;

            if(IsInBounds(p))
            {
                List<object> tilesAtPosition = GetTiles(p);
                if(tilesAtPosition.OfType<Trap>().Any())
                {
                    isTrap = true;
                }
            }

            return isTrap;
        }

        //Check is position is within outer walls
        public bool IsInBounds(Point p)
        {
            return p.X >= 0
                && p.X < Constants.DungeonWidth
                && p.Y >= 0
                && p.Y < Constants.DungeonHeight;
        }

        /// <summary>
        /// With insideWalls the range shrinks by one on each side, keeping the point off the border
        /// walls. For example, if DungeonWidth were 40, x = -3 becomes 1 and x = 50 becomes 38,
        /// instead of 0 and 39 without insideWalls.
        /// </summary>
        public static Point ClampToDungeon(Point p, bool insideWalls = false)
        {
            if (!insideWalls)
            {
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 1), 0);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 1), 0);
            }
            else
            {
                p.X = Math.Max(Math.Min(p.X, Constants.DungeonWidth - 2), 1);
                p.Y = Math.Max(Math.Min(p.Y, Constants.DungeonHeight - 2), 1);
            }

            return p;
        }

        /// <summary>
        /// Overwrites whatever sits in that slot. There is no bounds check, so the tile's
        /// coordinates must lie inside the grid.
        /// </summary>
        internal void AddTile(Tile t, Layers layer)
        {
            layers[(int)layer][t.X, t.Y] = t;
        }

        internal object GetTile(Point point, Layers layer)
        {
            return layers[(int)layer][point.X, point.Y];
        }

        //Get the tile with the highest layer priority
        internal object GetTopTile(Point point)
        {
            // Scans from the last layer down to 0 and returns the first non-null entry; it returns
            // null only when every layer is empty there.
            for(int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    return layers[i][point.X, point.Y];
                }
            }
            return null;
        }

        //Get all tiles at position
        internal List<object> GetTiles(Point point)
        {
            // The list is ordered top layer first, the same order GetTopTile searches.
            List<object> objects = new List<object>();

            for (int i = Enum.GetNames(typeof(Layers)).Count() - 1; i >= 0; i--)
            {
                if (layers[i][point.X, point.Y] != null)
                {
                    objects.Add(layers[i][point.X, point.Y]);
                }
            }
            return objects;
        }

        /// <summary>
        /// Layer 0 is skipped and then refilled with fresh floor tiles by InitializeTiles. Every
        /// higher layer is emptied, so props, walls and creatures are gone until they are written
        /// again.
        /// </summary>
        internal void Clear()
        {
            for (int y = 0; y < Constants.DungeonHeight; y++)
                for (int x = 0; x < Constants.DungeonWidth; x++)
                    for (int i = 1; i < Enum.GetNames(typeof(Layers)).Count(); i++)
                        layers[i][x, y] = null;

            InitializeTiles();
        }

        internal void AddStairwell(Stairwell stairwell, Layers layer)
        {
            layers[(int)layer][stairwell.X, stairwell.Y] = stairwell;
        }

        /// <summary>
        /// Clearing comes before adding, so each call restocks the level instead of adding to it;
        /// monsters are placed before props.
        /// </summary>
        public void CreateRandomDungeonObjects()
        {
            //Create the dungeon
            DungeonManager.Instance.CreatureManager.ClearMonsters();
            DungeonManager.Instance.CreatureManager.AddRandomMonstersByLevel();

            DungeonManager.Instance.PropManager.ClearProps();
            DungeonManager.Instance.PropManager.AddProps();
        }

        /// <summary>
        /// Draws points from DungeonBuilderRandom until IsOKToMove accepts one. With
        /// callIsOkToPlaceMonster it also rejects squares whose top tile fails IsOKToPlaceMonster
        /// and retries by recursion. At least one qualifying square must exist, or the search does
        /// not end.
        /// </summary>
        public Point GetValidRandomPoint(bool callIsOkToPlaceMonster)
        {
            Point newPosition = new Point(DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonWidth),
                                    DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonWidth));

            while (!IsOKToMove(newPosition))
            {
                newPosition = new Point(DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonWidth),
                                        DungeonManager.Instance.DungeonBuilderRandom.Next(Constants.DungeonWidth));
            }

            if(callIsOkToPlaceMonster)
                if (!IsOKToPlaceMonster(newPosition))
                    newPosition = GetValidRandomPoint(true);

            return newPosition;
        }

        /// <summary>
        /// Only the topmost object is inspected: a stairwell, the player, a monster or a
        /// non-walkable tile there refuses placement.
        /// </summary>
        public bool IsOKToPlaceMonster(Point p)
        {
            Object o = GetTopTile(p);
            Tile t = (Tile)o;

            if (o is Stairwell || o is Player || o is Monster || !t.Walkable)
                return false;

            return true;
        }
    }
}
