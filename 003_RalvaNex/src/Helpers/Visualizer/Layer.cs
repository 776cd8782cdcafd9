using RalvaNex.Entities;


namespace RalvaNex.Helpers.Visualizer
{
    /// <summary>
    /// Keeps a current and a previous grid of squares so that redraws can be limited to the cells
    /// that differ.
    /// </summary>
    public class Layer
    {
        public DungeonSquare[,] DungeonSquares;
        public DungeonSquare[,] OldDungeonSquares;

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
            return DungeonSquares[x, y].character != OldDungeonSquares[x, y].character ||
                DungeonSquares[x, y].color != OldDungeonSquares[x, y].color;
        }

        public void ClearOldSquares()
        {
            // Resets to dungeon size, not to the size passed to the constructor, and leaves
            // default squares that compare as changed.
            this.OldDungeonSquares = new DungeonSquare[Constants.DungeonWidth, Constants.DungeonHeight];
        }

        public void RecordOldSquares()
        {
            // A shallow array copy, which is enough if DungeonSquare is a value type.
            this.OldDungeonSquares = (DungeonSquare[,])this.DungeonSquares.Clone();
        }
    }
}
