/*
 * A sword prop loaded from Props/Sword.xml that wears out. Each Use counts one use, and from the
 * third use on it removes itself from the player's inventory.
 */
using System.Drawing;
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Sword : Tile
    {
        private int uses;
        private int maxUses;

        public Sword(Point position)
        {
            TileData = TileData.ReadTileDataFromXML(@"Props/Sword.xml");
            Position = position;
            maxUses = 3;
        }

        /// <summary>
        /// Example: after two uses, UsesRemaining is 1. The third Use brings it to 0 and drops the
        /// sword from p.Inventory.
        /// </summary>
        public void Use(Player p)
        {
            uses++;
            if (uses >= maxUses)
            {
                p.Inventory.Remove(this);
            }
        }

        public int UsesRemaining
        {
            get
            {
                return maxUses - uses;
            }
        }
    }
}
