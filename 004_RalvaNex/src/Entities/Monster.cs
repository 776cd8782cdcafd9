/*
 * Monster movement is chosen by the Name from its tile data. Exactly "Lurker" (case-sensitive)
 * uses the Lurker behavior, and every other name falls to Mindless.
 */
using System.Collections.Generic;
using System.Drawing;
using RalvaNex.Helpers;
using RalvaNex.Enums;
using SelvoDex;

namespace RalvaNex.Entities
{
    public class Monster : Creature
    {
        public Monster(Point position, TileData tileData) : base(position, tileData) { }

        public void MoveToPlayer(Point playerLocation, IList<Monster> monsters)
        {
            if (Name == "Lurker")
            {
                Helpers.Behaviors.Lurker.MoveToTarget(this, playerLocation);
            }
            else
            {
                Helpers.Behaviors.Mindless.MoveToTarget(this, playerLocation);
            }
        }
    }
}
