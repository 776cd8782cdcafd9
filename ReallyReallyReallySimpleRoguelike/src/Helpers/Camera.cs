/*
 * Renders a window of at most 21 by 21 squares of a dungeon level to the console, centred inside a
 * 21-square frame. Draw walks the window and asks View for the square at each offset. It writes
 * only squares that differ from what its Layer last recorded, then records them. View sets the
 * window's top-left corner, centred on the player when the FollowToggle setting is on and at the
 * level origin otherwise. GrabDungeonSquare then fills the shared view square from that corner.
 * Because start and view are shared fields, these calls work one square at a time.
 */
using System.Drawing;
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelike.Properties;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public class Camera
    {
        private int width, height, halfWidth, halfHeight;

        public int Xpush;
        
        public int Ypush;

        private CameraType type;

        public Layer Layer;

        private DungeonSquare view;
        
        private Point start;

        public Camera(int width, int height, CameraType type = CameraType.Rounded)
        {
            // Width and height are capped at 21. The parameters, not the fields, are then rounded
            // up to even for the half sizes, the push and the layer size. Example: width 15 keeps
            // Width 15 and rounds to 16, so halfWidth is 8 and Xpush is (21 - 16) / 2 = 2.
            this.width = (width > 21 ? 21 : width);
            this.height = (height > 21 ? 21 : height);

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

            Xpush = ((21 - width) / 2);
            Ypush = ((21 - height) / 2);
            this.type = type;

            Layer = new Layer(width, height);
        }

        public int Height
        {
            get
            {
                return height;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }
        }

        #region Debug
        private DungeonSquare View(Point index, DungeonLevel level, Point focus)
        {
            // Centres the window on the given focus point instead of the player.
            start = new Point(focus.X - halfWidth, focus.Y - halfHeight);

            GrabDungeonSquare(index, level);

            return view;
        }
        #endregion

        private DungeonSquare View(Point index, DungeonLevel level)
        {
            if (Settings.Default.FollowToggle)
            {
                start = new Point(DungeonManager.Instance.CreatureManager.Player.X - halfWidth,
                                  DungeonManager.Instance.CreatureManager.Player.Y - halfHeight);
            }
            else
            {
                start = new Point(0, 0);
            }

            GrabDungeonSquare(index, level);

            return view;
        }

        private void GrabDungeonSquare(Point index, DungeonLevel level)
        {
            //if the index.X it out of bounds, hit the tile dump, else fill the data with the tile at the index.
            if (start.X + index.X >= 0 &&
                start.Y + index.Y >= 0 &&
                start.X + index.X <= level.Tiles.GetUpperBound(0) &&
                start.Y + index.Y <= level.Tiles.GetUpperBound(1))
            {
                view.character = (level.Tiles[start.X + index.X, start.Y + index.Y]).ImageCharacter;
                view.color = level.Tiles[start.X + index.X, start.Y + index.Y].Color;
            }
            else
            {
                view.character = " ";
                view.color = System.ConsoleColor.Black;
            }
        }

        public void Draw(DungeonLevel dungeonLevel, Point StartPoint)
        {
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    Layer.DungeonSquares[x, y] = View(new Point(x, y), dungeonLevel);
                    if (Layer.HasChanged(x, y))
                    {
                        // The screen position adds the caller's start point, the centring push and
                        // the offset inside the window.
                        DungeonVisualizer.WriteLine(Layer.DungeonSquares[x, y], new Point(StartPoint.X + Xpush + x, StartPoint.Y + Ypush + y));
                        Layer.OldDungeonSquares[x, y] = Layer.DungeonSquares[x, y];
                    }
                }
            }
        }
    }
}
