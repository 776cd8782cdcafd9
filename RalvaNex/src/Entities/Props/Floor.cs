/*
 * A prop built from template TileData whose Enter and Exit events are raised by calling OnEnter
 * and OnExit, which pass on the caller's sender and arguments unchanged.
 */
using System;
using System.Drawing;
using SelvoDex;
namespace RalvaNex.Entities.Props
{
    public class Floor : Prop
    {
        #region Events
        /// <summary>
        /// Empty delegates let these be raised with no handlers attached.
        /// </summary>
        public event EventHandler Enter = delegate { };
        public event EventHandler Exit = delegate {  };
        #endregion Events

        #region Constructors
        public Floor(Point position, TileData tileData) : base(position, tileData)
        {

        }
        #endregion Constructors

        #region EventHandlers
        public void OnEnter(object sender, EventArgs e)
        {
            Enter(sender, e);
        }

        public void OnExit(object sender, EventArgs e)
        {
            Exit(sender, e);
        }
        #endregion EventHandlers
    }
}
