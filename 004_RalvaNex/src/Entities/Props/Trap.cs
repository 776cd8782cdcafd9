/*
 * A trap tile whose armed state is shown by its color. New traps start disarmed and green; Set
 * arms the trap and turns it red, and Disarm turns it back.
 */
using System;
using System.Drawing;

namespace RalvaNex.Entities.Props
{
    public class Trap : Tile
    {
        public Trap(Point position)
            : base("!", ConsoleColor.Green, position)
        {
            IsSet = false;
        }

        bool isSet = false;
        public bool IsSet { get { return isSet; } private set { isSet = value; } }

        public void Set()
        {
            IsSet = true;
            Color = ConsoleColor.Red;
        }

        public void Disarm()
        {
            IsSet = false;
            Color = ConsoleColor.Green;
        }
    }
}
