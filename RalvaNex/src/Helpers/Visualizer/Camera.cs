/*
 * Renders a fixed-size window of the dungeon to the console. Draw walks every cell, asks View for
 * the dungeon square under it and writes only the cells that differ from what the layer last
 * recorded. Both View overloads set the shared start corner before GrabDungeonSquare reads it. The
 * window follows the player when FollowToggle is on and sits at the dungeon origin otherwise.
 */
using System;
using System.Drawing;
using System.Linq;
using RalvaNex.Entities;
using RalvaNex.Managers;

namespace RalvaNex.Helpers.Visualizer
{
    public class Camera
    {
        private int width;
        private int height;
        private int halfWidth;
        private int halfHeight;

        /// <summary>
        /// Offset that centres the window within a 21-cell area; Draw adds it to every position it
        /// writes.
        /// </summary>
        public int Xpush;
        public int Ypush;

        private Enums.CameraType type;

        public Layer Layer;
        /// <summary>
        /// Scratch square that GrabDungeonSquare fills and both View overloads return.
        /// </summary>
        private DungeonSquare view;         //used to store the new DungeonSquare
        private Point start;                //starting point for the dungeon grid

        public Camera(int width, int height, Enums.CameraType type = Enums.CameraType.Rounded)
        {
            // The stored size is capped at 21, and the half sizes, the pushes and the layer use
            // the capped size rounded up to even. Example: width 15 gives 15 drawn columns,
            // halfWidth 8 and Xpush 2.
            this.width = Math.Min(21, width);
            this.height = Math.Min(21, height);
            width = this.width;
            height = this.height;
            if (width % 2 > 0)
            {
                width++;
            }
            if (height % 2 > 0)
            {
                height++;
            }

            halfWidth = width / 2;
            halfHeight = height / 2;

            Xpush = (21 - width) / 2;
            Ypush = (21 - height) / 2;

            this.type = type;
            this.Layer = new Layer(width, height);
        }

        public int Height { get { return height; } }
        public int Width { get { return width; } }

        private DungeonSquare View(Point index, DungeonLevel level, Point focus)
        {
            // Centres on focus: with halfWidth 8 and focus X 20, window column 0 reads dungeon
            // column 12.
            start = new Point(focus.X - halfWidth, focus.Y - halfHeight);
            GrabDungeonSquare(index, level);
            return view;
        }

        private DungeonSquare View(Point index, DungeonLevel level)
        {
            if (Properties.Settings.Default.FollowToggle)
            {
                start = new Point(GameManager.Instance.CreatureManager.Player.X - halfWidth, GameManager.Instance.CreatureManager.Player.Y - halfHeight);
            }
            else
            {
                // Without following, window cell (0,0) is dungeon cell (0,0).
                start = new Point(0, 0);
            }

            GrabDungeonSquare(index, level);
            return view;    
        }

        private void GrabDungeonSquare(Point index, DungeonLevel level)
        {
            // The cell must lie within the bounds of layer 0; anything outside the dungeon is
            // drawn as a black blank.
            if (start.X + index.X >= 0 && start.Y + index.Y >= 0 && start.X + index.X <= level.layers[0].GetUpperBound(0) && start.Y + index.Y <= level.layers[0].GetUpperBound(1))
            {
                // The character and colour always come from the top tile; only the background may
                // be taken from a lower layer.
                Tile tile = (Tile)level.GetTopTile(new Point(start.X + index.X, start.Y + index.Y));
                view.character = tile.ImageCharacter;
                view.color = tile.Color;
                view.background = tile.Background;
                // Magenta works as a transparent background: the loop walks down from the top
                // layer, and the first non-null, non-magenta background it finds wins, which is the
                // nearest such layer beneath.
                if (tile.Background == ConsoleColor.Magenta)
                {
                    int x = start.X + index.X;
                    int y = start.Y + index.Y;
                    for (int i = level.layers.Count - 1; i >= 0; i--)
                    {
                        if (level.layers[i][x, y] != null && level.layers[i][x, y].Background != ConsoleColor.Magenta)
                        {
                            view.background = level.layers[i][x, y].Background;
                            break;
                        }
                    }
                }
            }
            else
            {
                view.character = " ";
                view.color = ConsoleColor.Black;
                view.background = ConsoleColor.Black;
            }
        }
        
        public void Draw(DungeonLevel dungeonLevel, Point StartPoint)
        {
            // The loops use Height and Width, the capped size before rounding up to even, so an
            // odd size leaves the layer's last row or column unused.
            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    this.Layer.DungeonSquares[j, i] = View(new Point(j,i), dungeonLevel);
                    if (this.Layer.HasChanged(j, i))
                    {
                        Visualizer.WriteLine(this.Layer.DungeonSquares[j, i], new Point(StartPoint.X + Xpush + j, StartPoint.Y + Ypush + i));
                        // Recording the written square makes the next Draw skip this cell until
                        // its content changes.
                        this.Layer.OldDungeonSquares[j, i] = this.Layer.DungeonSquares[j, i];
                    }
                }
            }
        }
    }
}
