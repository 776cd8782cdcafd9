using System.Collections.Generic;
using System.Linq;

using System.Drawing;

namespace RalvaNex.Entities
{
    public class Sword : Tile
    {
        // XML file name to read from
        private const string XMLFile = "Sword.xml";
        // How many times the sword has been used. It is removed once this reaches maxUses.
        private int uses;
        // How many uses the sword starts with.
        private int maxUses;

        /// <summary>
        /// TILE CONSTRUCTOR!
        /// </summary>
        /// <param name="position">Position of the Tile</param>
        public Sword(Point position)
        {
            // The data is read from the Props subfolder, not Tiles, even though Sword derives from
            // Tile.
            TileData = SelvoDex.TileData.ReadTileDataFromXML(Properties.Settings.Default.CustomFolder + @"\Props\" + XMLFile);
            Position = position;

            // This is fixed in code and not taken from the XML, so the sword always breaks after
            // three uses.
            maxUses = 3;
        }

        /// <summary>
        /// Use the Sword to kill a monster. This counts against its uses.
        /// </summary>
        public void Use(Player p)
        {
            uses++;

            // With maxUses 3, the third call removes the sword from the inventory and
            // UsesRemaining becomes 0. Further calls keep counting and would make it negative.
            if (uses >= maxUses)
            {
                p.Inventory.Remove(this);
            }
        }

        /// <summary>
        /// How many uses the sword has left before it disappears.
        /// </summary>
        public int UsesRemaining
        {
            get { return maxUses - uses; }
        }
    }
}
