/*
 * Counts monsters killed by subscribing to CreatureManager's MonsterKilledEvent when it is
 * constructed, so CreatureManager must already exist by then. Each time the event is raised, the
 * count goes up by one.
 */
using System;
using RalvaNex.Managers;

namespace RalvaNex.Helpers
{
    public class Stats
    {
        public int MonstersKilled = 0;

        public Stats()
        {
            DungeonManager.Instance.CreatureManager.MonsterKilledEvent += new EventHandler(MonsterKilled);
        }

        private void MonsterKilled(object sender, EventArgs e)
        {
            MonstersKilled++;
        }
    }
}
