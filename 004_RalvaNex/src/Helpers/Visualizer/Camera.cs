/*
 * Renders a window of a dungeon level, at most 21 cells per side, into a console area. Draw walks
 * every cell of the window, asks View for the square under it and writes only the cells the Layer
 * reports as changed. View sets the window's top-left world corner, and GrabDungeonSquare fills
 * the shared view field from the level at that corner plus the cell offset. The start and view
 * fields are rewritten for each cell, so they hold meaning only during a single View call.
 */
using System;
using System.Drawing;
using RalvaNex.Entities;
using RalvaNex.Enums;
using RalvaNex.Managers;
using RalvaNex.Properties;

namespace RalvaNex.Helpers.Visualizer
{
    public class Camera
    {
        private int width;
        private int height;
        private int halfWidth;
        private int halfHeight;

        public int Xpush;
        public int Ypush;

        private readonly CameraType type;
        public Layer Layer;
        private DungeonSquare view;
        private Point start;

        public Camera(int width, int height, CameraType type = CameraType.Rounded)
        {
            // The fields are clamped to 21, but the odd-to-even rounding below changes only the
            // parameters, so the half sizes, pushes and Layer use the rounded value: width 15
            // keeps Width 15, yet halfWidth is 8 and the Layer is 16 wide.
            this.width = Math.Min(21, width);
            this.height = Math.Min(21, height);
            if (width % 2 > 0) width++;
            if (height % 2 > 0) height++;
            halfWidth = width / 2;
            halfHeight = height / 2;

            // Centres the window inside a 21-cell area, for example (21 - 16) / 2 = 2 cells of
            // offset.
            Xpush = (21 - width) / 2;
            Ypush = (21 - height) / 2;

            this.type = type;

            Layer = new Layer(width, height);
        }

        public int Height
        {
            get { return height; }
        }

        public int Width
        {
            get { return width; }
        }

        private DungeonSquare View(Point index, DungeonLevel level, Point focus)
        {
            start = new Point(focus.X - halfWidth,
                              focus.Y - halfHeight);
            // Får den primære tile på punktet
            GrabDungeonSquare(index, level);
            return view;
        }

        private DungeonSquare View(Point index, DungeonLevel level)
        {
            // With FollowToggle on, the window is centred on the player's current position, which
            // is read again for every cell; otherwise it is pinned at the level origin.
            start = Settings.Default.FollowToggle
                        ? new Point(DungeonManager.Instance.CreatureManager.Player.X - halfWidth,
                        DungeonManager.Instance.CreatureManager.Player.Y - halfHeight)
                        : new Point(0, 0);
            // Får den primære tile på punktet
            GrabDungeonSquare(index, level);
            return view;
        }

        private void GrabDungeonSquare(Point index, DungeonLevel level)
        {
            // The world coordinate must lie within the upper bounds of layer 0 in both dimensions.
            if (start.X + index.X >= 0 && start.Y + index.Y >= 0 && start.X + index.X <= level.layers[0].GetUpperBound(0)
                && start.Y + index.Y <= level.layers[0].GetUpperBound(1))
            {
                var tile = (Tile)level.GetTopTile(new Point(start.X + index.X, start.Y + index.Y));
                view.character = tile.ImageCharacter;
                view.color = tile.Color;
                view.background = tile.Background;
                // The loop runs from the top layer down, so the nearest layer with a non-magenta
                // background wins; magenta stays if no layer has one.
                if (tile.Background == ConsoleColor.Magenta)
                    for (int i = level.layers.Count - 1; i >= 0; i--)
                        if (level.layers[i][start.X + index.X, start.Y + index.Y] != null && level.layers[i][start.X + index.X, start.Y + index.Y].Background != ConsoleColor.Magenta)
                        {
                            view.background = level.layers[i][start.X + index.X, start.Y + index.Y].Background;
                            break;
                        }
            }
            else
            {// mod negativ koordinat
                // Cells outside the level are drawn as a black blank.
                view.character = " ";
                view.color = ConsoleColor.Black;
                view.background = ConsoleColor.Black;
            }
            if (type == CameraType.Rounded)
            {
            }
          
        }

        public void Draw(DungeonLevel dungeonLevel, Point StartPoint)
        {
            // Loops over the clamped Width and Height, not the Layer's possibly larger size.
            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                {
                    Layer.DungeonSquares[x, y] = View(new Point(x, y), dungeonLevel);
                    // Unchanged cells are skipped, and OldDungeonSquares is updated only after a
                    // write, so the next Draw compares against what is on screen.
                    if (!Layer.HasChanged(x, y)) continue;
                    Visualizer.WriteLine(Layer.DungeonSquares[x, y], new Point(StartPoint.X + Xpush + x, StartPoint.Y + Ypush + y));
                    Layer.OldDungeonSquares[x, y] = Layer.DungeonSquares[x, y];
                }
        }
    }
}
