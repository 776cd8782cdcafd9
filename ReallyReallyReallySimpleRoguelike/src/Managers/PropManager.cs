/*
 * Owns the level's swords, stairwells and one reusable fireball, and copies them into
 * DungeonManager's current DungeonLevel as tiles when the dungeon is redrawn. It reads
 * DungeonLevel at construction, so the level must already exist.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ReallyReallyReallySimpleRoguelike.Entities;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    class PropManager
    {
        IList<Stairwell> stairwells;
        IList<Sword> swords;
        public Fireball Fireball;

        public PropManager()
        {
            swords = new List<Sword>();
            Fireball = new Fireball(new Point(), Direction.N);
            stairwells = new List<Stairwell>();
            // One up stairwell is placed as soon as the manager is built. AddProps adds another
            // one along with NumberOfSwords swords.
            stairwells.Add(new Stairwell(DungeonManager.Instance.DungeonLevel.GetValidRandomPoint(), StepDirection.Up));
        }

        public void ClearProps()
        {
            // Only swords and stairwells are emptied; the fireball is kept.
            swords.Clear();
            stairwells.Clear();
        }
        public void AddProps()
        {
            for (int i = 0; i < Constants.NumberOfSwords; i++)
            {
                Sword sword = new Sword(DungeonManager.Instance.DungeonLevel.GetValidRandomPoint());
                swords.Add(sword);
            }
            stairwells.Add(new Stairwell(DungeonManager.Instance.DungeonLevel.GetValidRandomPoint(), StepDirection.Up));
        }

        public void RemoveSword(Sword sword)
        {
            swords.Remove(sword);
        }

        public void PropsToTiles()
        {
            swords.ToList().ForEach(s => DungeonManager.Instance.DungeonLevel.AddTile(s));
            stairwells.ToList().ForEach(s => DungeonManager.Instance.DungeonLevel.AddTile(s));
            // The fireball becomes a tile only while IsActive is true.
            if (Fireball.IsActive == true)
            {
                DungeonManager.Instance.DungeonLevel.AddTile(Fireball);
            }
        }
    }
}
