/*
 * A magenta "o" tile that travels in a fixed direction. It is created inactive and becomes active,
 * with range restored to 3, only when Reset is called.
 */
using System;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;

namespace RalvaNex.Entities
{
    public class Fireball : Tile
    {
        public Direction Direction;
        public int range = 3;

        public Fireball(Point position, Direction direction)
            : base("o", ConsoleColor.Magenta, position)
        {
            Direction = direction;
            Active = false;
        }

        public void Reset()
        {
            range = 3;
            Active = true;
        }
    }
}
