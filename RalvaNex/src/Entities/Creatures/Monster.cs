/*
 * Gives monsters a movement step toward the player, picking a movement behavior from the
 * creature's Name and handing it this monster and the player's location.
 */
using System.Collections.Generic;
using RalvaNex.Entities.Props;
using RalvaNex.Managers;
using RalvaNex.Helpers.Behaviors;
using System.Drawing;
using SelvoDex;

namespace RalvaNex.Entities.Creatures
{
    public class Monster:Creature
    {
        public Monster(Point position, TileData tileData) : base (position, tileData)
        {
        }

        public void MoveToPlayer(Point playerLocation, IList<Monster> monsters)
        {
            // Only a Name of exactly "Lurker" selects the Lurker behavior; every other name,
            // including one that is not recognized, falls through to Mindless.
            switch (Name)
            {
                case "Lurker":
                    Lurker.MoveToTarget(this, playerLocation);
                    break;
                default:
                    Mindless.MoveToTarget(this, playerLocation);
                    break;
            }
        }
    }
}
