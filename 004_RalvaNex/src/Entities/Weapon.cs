/*
 * A weapon wears out after three uses. Each Use increments the counter, and once the counter
 * reaches maxUses the weapon removes itself from the player's slot, leaving UsesRemaining at 0.
 */
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using SelvoDex;

namespace RalvaNex.Entities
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
            {
                p.RemoveWeapon();
            }   
        }

        public int UsesRemaining 
        {
            get { return (maxUses - uses); }
        }
    }
}
