using System.Linq;

using System.Drawing;

namespace RalvaNex.Entities
{
    public class Floor : Tile
    {
        // XML file name to read from
        private const string XMLFile = "Floor.xml";

        /// <summary>
        /// TILE CONSTRUCTOR!
        /// </summary>
        /// <param name="position">Position of the Tile</param>
        public Floor(Point position)
        {
            // The path is built from the CustomFolder setting plus "\Tiles\Floor.xml", so every
            // floor rereads this file when it is constructed.
            TileData = SelvoDex.TileData.ReadTileDataFromXML(Properties.Settings.Default.CustomFolder + @"\Tiles\" + XMLFile);
            Position = position;
        }
    }
}
