using System.Linq;
using System.Collections.Generic;
using ReallyReallyReallySimpleRoguelikeData;
using System.Drawing;

using ReallyReallyReallySimpleRoguelike.Helpers;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Monster : Creature
    {
        public bool hasMoved = false; // would be better in Tile
        public Monster(Point position)
        {
            TileData = TileData.ReadTileDataFromXML("Creatures/Monster.xml");
            Position = position;
        }

        /// <summary>
        /// Calculates the Monster's best course of action and moves Monster there
        /// </summary>
        public void MoveToPlayer(Point playerLocation, IList<Monster> monsters)
        {
            // Coordinates to check
            Point temp = this.Position;

            // Each axis steps one toward the player, so an off-axis player gives a diagonal step.
            // For example, from (5,5) toward (8,2) the step is to (6,4).
            if (this.X != playerLocation.X)
            {
                temp.X += X > playerLocation.X ? -1 : 1;
            }
            if (this.Y != playerLocation.Y)
            {
                temp.Y += Y > playerLocation.Y ? -1 : 1;
            }
            // The return value is discarded and temp is a struct, so temp itself is not changed by
            // this call.
            DungeonLevel.ClampToDungeon(temp);

            // If temp is free, move there
            if (!monsters.Any(m => m.X == temp.X && m.Y == temp.Y))
            {
                hasMoved = true;
                this.Position = temp;
                return;
            }
            // Else try sliding to the next free space first vertically, then horizontally
            if (!monsters.Any(m => m.X == temp.X && m.Y == this.Position.Y))
            {
                temp.Y = this.Position.Y;
                hasMoved = true;
                this.Position = temp;
                return;
            }
            if (!monsters.Any(m => m.X == this.Position.X && m.Y == temp.Y))
            {
                temp.X = this.Position.X;
                hasMoved = true;
                this.Position = temp;
                return;
            }
            // Check for conflict - if the monster on the target spot has not moved yet, wait for it
            if (X != temp.X || Y != temp.Y)
            {
                // First() assumes a monster occupies temp. That holds because the earlier free
                // check failed.
                if (monsters.Where(m => m.Position == temp).First().hasMoved == false)
                {
                    return;
                }
            }
            // When blocked by a monster that has already moved, the monster is marked as moved
            // without changing position.
            hasMoved = true;
        }
    }
}
