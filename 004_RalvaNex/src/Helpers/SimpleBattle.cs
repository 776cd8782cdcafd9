/*
 * Resolves a fight against the monster with the fewest Hits. With a weapon, the player spends one
 * use and kills it; without one, that monster kills the player.
 */
using System.Collections.Generic;
using System.Linq;
using RalvaNex.Entities.Creatures;


namespace RalvaNex.Helpers
{
    public static class SimpleBattle
    {
        public static void Fight(Player player, IList<Monster> monsters)
        {
            
            Monster m = monsters.OrderBy(s => s.Hits).FirstOrDefault();

            if (player.HasWeapon())
            {
                player.WeaponSlot.Use(player);
                player.Kill(m);
            }
            else
            {
                m.Kill(player);
            }

        }
    }
}
