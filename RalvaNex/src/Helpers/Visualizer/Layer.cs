/*
 * Pairs the squares wanted on screen with those last written, so callers can redraw only the cells
 * whose character, color or background differs. Camera records cells one by one, while
 * RecordOldSquares snapshots the whole array at once.
 */
using RalvaNex.Entities;


namespace RalvaNex.Helpers.Visualizer
{
    public class Layer
    {
        public DungeonSquare[,] DungeonSquares;
        public DungeonSquare[,] OldDungeonSquares;

        /// <summary>
        /// Without arguments the layer covers the whole dungeon, sized from Constants.
        /// </summary>
        public Layer()
        {
            DungeonSquares = new DungeonSquare[Constants.DungeonWidth, Constants.DungeonHeight];
            OldDungeonSquares = new DungeonSquare[Constants.DungeonWidth, Constants.DungeonHeight];
        }

        public Layer(int width, int height)
        {
            DungeonSquares = new DungeonSquare[width, height];
            OldDungeonSquares = new DungeonSquare[width, height];
        }

        public bool HasChanged(int x, int y)
        {
            // Compares the three fields of one cell; x indexes the width and y the height.
            return DungeonSquares[x, y].character != OldDungeonSquares[x, y].character ||
                DungeonSquares[x, y].color != OldDungeonSquares[x, y].color ||
                DungeonSquares[x, y].background != OldDungeonSquares[x, y].background;
        }

        public void ClearOldSquares()
        {
            // Resets to this layer's size and leaves default squares that compare as changed.
            this.OldDungeonSquares = new DungeonSquare[this.DungeonSquares.GetLength(0), this.DungeonSquares.GetLength(1)];
        }

        public void RecordOldSquares()
        {
            this.OldDungeonSquares = (DungeonSquare[,])this.DungeonSquares.Clone();
        }
    }
}
