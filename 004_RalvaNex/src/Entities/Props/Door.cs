/*
 * A door tile that starts open and is drawn as an apostrophe. Open is a toggle: on a closed door
 * it shows "'" and makes it walkable, and on an open door it closes it, showing "+" and making it
 * unwalkable.
 */
using System;
using System.Drawing;

namespace RalvaNex.Entities.Props
{
    public class Door : Tile
    {
        bool open = true;

        public Door(Point position) : base("'", ConsoleColor.DarkCyan, position)
        {
        }

        public bool IsOpen 
        { 
            get { return open; }
        }

        /// <summary>
        /// Calling this on an open door closes it.
        /// </summary>
        public void Open()
        {
            if (!open)
            { 
                open = true;
                ImageCharacter = "'";
                Walkable = true;
            }
            else
                Close();
        }

        private void Close()
        {
            open = false;
            ImageCharacter = "+";
            Walkable = false;
        }
    }
}
