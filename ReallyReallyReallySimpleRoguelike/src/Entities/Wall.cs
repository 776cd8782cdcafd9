/*
 * Creates a wall tile at a given point and loads its tile data from Tiles/Wall.xml on every
 * construction.
 */
using System.Drawing;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Entities
{
    public class Wall : Tile
    {
        public Wall(Point position)
        {
            TileData = TileData.ReadTileDataFromXML(@"Tiles/Wall.xml");
            Position = position;
        }
    }
}
