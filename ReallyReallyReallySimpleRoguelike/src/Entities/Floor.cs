/*
 * Creates a floor tile at a given point and loads its tile data from Tiles/Floor.xml on every
 * construction.
 */
using System.Drawing;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Floor : Tile
    {
        public Floor(Point position)
        {
            TileData = TileData.ReadTileDataFromXML(@"Tiles/Floor.xml");
            Position = position;
        }
    }
}
