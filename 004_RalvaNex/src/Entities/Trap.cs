/*
 * A trap starts unset and green. Set and Disarm toggle the flag and switch the colour between red
 * and green, so its state shows on the map. IsSet is the read-only view of the flag.
 */
using System;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using SelvoDex;

namespace RalvaNex.Entities
{
    [Serializable]
    public class Trap : Tile
    {
        private bool set = false;

        public Trap(Point position)
            : base("!", ConsoleColor.Green, position)
        {
        }

        public bool IsSet
        {
            get
            {
                return set;
            }
        }
        public void Set()
        {
            set = true;
            Color = ConsoleColor.Red;
        }

        public void Disarm()
        {
            set = false;
            Color = ConsoleColor.Green;
            return;
        }
    }
}
