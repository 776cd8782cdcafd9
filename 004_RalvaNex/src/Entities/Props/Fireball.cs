/*
 * A fireball prop that remembers its travel direction and a range of 3. It is created inactive,
 * and Reset restores the range and activates it.
 */
using System;
using System.Drawing;
using RalvaNex.Enums;

namespace RalvaNex.Entities.Props
{
    public class Fireball : Tile
    {
        public Direction Direction;

        public Fireball(Point position, Direction direction) : base("o", ConsoleColor.Magenta, position)
        {
            Direction = direction;
            Active = false;
        }

        public int range = 3;

        public void Reset()
        {
            range = 3;
            Active = true;
        }
    }
}
