using System.Linq;

using System.Drawing;

namespace RalvaNex.Entities
{
    public class Wall : Tile
    {
        // XML file name to read from
        private const string XMLFile = "Wall.xml";

        /// <summary>
        /// TILE CONSTRUCTOR!
        /// </summary>
        /// <param name="position">Position of the Tile</param>
        public Wall(Point position)
        {
            // The path is built from the CustomFolder setting plus "\Tiles\Wall.xml", so every
            // wall rereads this file when it is constructed.
            TileData = SelvoDex.TileData.ReadTileDataFromXML(Properties.Settings.Default.CustomFolder + @"\Tiles\" + XMLFile);
            Position = position;
        }
    }
}
