/*
 * A weapon tile allowed three uses. Each Use counts one, and the third empties the player's weapon
 * slot.
 */
using System.Drawing;
using RalvaNex.Managers;
using RalvaNex.Entities.Creatures;
using SelvoDex;

namespace RalvaNex.Entities.Props
{
    public class Weapon : Tile
    {
        private int uses;
        private int maxUses;

        public Weapon(Point position, TileData tileData) : base(position, tileData)
        {
            maxUses = 3;
        }

        public void Use(Player p)
        {
            uses++;
            if (uses >= maxUses)
                p.RemoveWeapon();
        }

        public int UsesRemaining
        {
            get
            {
                // Counts 3, 2, 1, then 0 at the moment the slot is emptied.
                return maxUses - uses;
            }
        }
    }
}
