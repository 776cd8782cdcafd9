/*
 * A prop drawn as ' when open and + when closed, starting open; Open flips between the two states
 * and keeps the image and walkability in step with the flag.
 */
using System.Drawing;
using RalvaNex.Enums;
namespace RalvaNex.Entities.Props
{
    public class Door : Prop
    {
        #region Constructor
        public Door(Point position)
            : base ("'", System.ConsoleColor.DarkCyan, position)
        { }
        #endregion Constructor

        #region DoorStatus
        public bool IsOpen
        {
            get { return open; }
        }
        private bool open = true;

        /// <summary>
        /// Opens the door
        /// </summary>
        public void Open()
        {
            // Open works as a toggle: on a door that is already open it calls Close instead.
            if (!open)
            {
                open = true;
                ImageCharacter = "'";
                Walkable = true;
            }
            else
                Close();
        }

        /// <summary>
        /// Closes the door
        /// </summary>
        private void Close()
        {
            open = false;
            ImageCharacter = "+";
            Walkable = false;
        }
        #endregion DoorStatus
    }
}
