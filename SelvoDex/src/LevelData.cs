/*
 * A named level with creature and prop lists, both starting null.
 */
using System.Collections.Generic;

namespace SelvoDex
{
    public class LevelData : ObjectData
    {
        public List<CreatureData> Creatures;
        public List<TileData> Props;
        
    }
}
