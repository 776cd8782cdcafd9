/*
 * A magenta "o" tile that carries a direction of travel and an IsActive flag that starts false.
 */
using System;
using System.Drawing;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Fireball : Tile
    {
        public bool IsActive;
        public Direction Direction;

        public Fireball(Point position, Direction direction)
            : base("o", ConsoleColor.Magenta, position)
        {
            this.Direction = direction;
        }
    }
}
