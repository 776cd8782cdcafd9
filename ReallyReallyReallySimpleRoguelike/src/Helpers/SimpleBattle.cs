/*
 * Settles a fight in one step by choosing the monster with the fewest hits. If the player holds
 * any item, the first item is used and that monster is killed; otherwise that monster kills the
 * player.
 */
using ReallyReallyReallySimpleRoguelike.Entities;
using System.Collections.Generic;
using System.Linq;
using ReallyReallyReallySimpleRoguelikeEngine;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public static class SimpleBattle
    {
        public static void Fight(Player player, IList<Monster> monsters)
        {
            Monster currentMonster = monsters.OrderBy(m => m.Hits).FirstOrDefault();

            if (player.Inventory.Any())
            {
                player.Inventory[0].Use(player);
                player.Kill(currentMonster);
            }
            else
            {
                currentMonster.Kill(player);
            }
        }
    }
}
