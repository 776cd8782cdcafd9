/*
 * Holds two grids of dungeon squares, the ones to draw now and the ones last drawn, so a renderer
 * can redraw only what changed. HasChanged compares character and colour at one cell.
 * RecordOldSquares copies the whole current grid across, and ClearOldSquares resets the old grid
 * so any square that differs from a default one is redrawn.
 */
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public class Layer
    {
        public DungeonSquare[,] DungeonSquares;
        public DungeonSquare[,] OldDungeonSquares;


        /// <summary>
        /// The default size is the full dungeon width and height.
        /// </summary>
        public Layer()
        {
            DungeonSquares = new DungeonSquare[Constants.DungeonWidth, Constants.DungeonHeight];


            OldDungeonSquares = new DungeonSquare[Constants.DungeonWidth, Constants.DungeonHeight];
        }

        public Layer(int width, int height)
        {
            DungeonSquares = new DungeonSquare[width,height];


            OldDungeonSquares = new DungeonSquare[width, height];
        }

        public bool HasChanged(int x, int y)
        {
            if (this.DungeonSquares[x, y].character != this.OldDungeonSquares[x, y].character ||
                this.DungeonSquares[x, y].color != this.OldDungeonSquares[x, y].color)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The new grid is sized to this layer.
        /// </summary>
        public void ClearOldSquares()
        {
            OldDungeonSquares = new DungeonSquare[DungeonSquares.GetLength(0), DungeonSquares.GetLength(1)];
        }

        public void RecordOldSquares()
        {
            OldDungeonSquares = (DungeonSquare[,])DungeonSquares.Clone();
        }
    }
}
