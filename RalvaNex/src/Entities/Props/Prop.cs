/*
 * Base for tiles that are not creatures: it adds Activated and Destroyed events to Tile, raised
 * through OnActivate and OnDestroy with the caller's sender and arguments, and passes its
 * constructors straight to Tile.
 */
using System;
using RalvaNex.Enums;
using System.Drawing;
using SelvoDex;
namespace RalvaNex.Entities.Props
{
    /// <summary>
    /// This is the base class for weapons, floors, etc. Anything that isn't in
    /// Creature.
    /// </summary>
    public class Prop : Tile
    {
        #region Events
        public event EventHandler Activated = delegate {  };
        public event EventHandler Destroyed = delegate { };
        #endregion Events
        #region Constructors
        /// <summary>
        /// Goes through the Tile constructor that works on a clone of tileData rather than on the
        /// passed object.
        /// </summary>
        public Prop(Point position, TileData tileData) : base (position, tileData) {}

        public Prop(string imageCharacter, ConsoleColor color, Point position) :
            base(imageCharacter, color, position) { }
        #endregion Constructors
        #region EventHandlers
        public void OnActivate(object sender, EventArgs e)
        {
            Activated(sender, e);
        }

        public void OnDestroy(object sender, EventArgs e)
        {
            Destroyed(sender, e);
        }
        #endregion EventHandlers
    }
}
