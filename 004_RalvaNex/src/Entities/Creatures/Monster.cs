/*
 * A monster creature whose move toward the player is handed to one of two behavior helpers, chosen
 * by the monster's name.
 */
using System.Collections.Generic;
using System.Drawing;
using SelvoDex;
using RalvaNex.Helpers.Behaviors;

namespace RalvaNex.Entities.Creatures
{
    public class Monster : Creature
    {
        public Monster(Point position, TileData tileData)
            : base(position, tileData)
        {
        }

        public void MoveToPlayer(Point playerLocation, IList<Monster> monsters)
        {
            // Only the exact, case-sensitive name "Lurker" takes this path; any other name, null
            // included, falls to Mindless.
            if (Name == "Lurker")
            {
                Lurker.MoveToTarget(this, playerLocation);
            }
            else
            {
                Mindless.MoveToTarget(this, playerLocation);
            }
        }
    }
}
