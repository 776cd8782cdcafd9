using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RalvaNex.Entities.Creatures;
using RalvaNex.Enums;
using RalvaNex.Helpers.Actions;

namespace RalvaNex.Managers
{
    /// <summary>
    /// Holds the player and the monsters of the current level, moves the monsters and settles
    /// the fights when a monster and the player share a square.
    /// </summary>
    class CreatureManager
    {
        public Player Player;
        public IList<Monster> Monsters = new List<Monster>();
        public bool processMonsters;

        /// <summary>
        /// Raised once for each monster that dies; the sender is the dead monster.
        /// </summary>
        public event EventHandler MonsterKilled = delegate { };

        public bool PlayerAlive
        {
            get { return Player.Alive; }
        }

        public void SetupPlayer(Point position)
        {
            Player = new Player(position, GameManager.Instance.Dungeon.Data.Players["Player"]);
            Player.AddFlag("hasMoved", false);
            CreaturesToTiles();
        }

        public void ClearMonsters()
        {
            Monsters.Clear();
        }

        /// <summary>
        /// Each level holds NumberOfMonsters more monsters than the one above it, drawn by the
        /// seeded monster generator from the dungeon's creatures.
        /// </summary>
        public void AddRandomMonstersByLevel()
        {
            var creatures = GameManager.Instance.Dungeon.Data.Creatures;
            // Walls, the player and each monster placed are put in the grid, so no monster lands
            // on them.
            GameManager.Instance.PropManager.PropsToTiles();
            CreaturesToTiles();
            for (int i = 0; i < Constants.NumberOfMonsters * GameManager.Instance.CurrentDungeonLevel; i++)
            {
                var data = creatures.ElementAt(GameManager.Instance.Dungeon.MonsterRandom.Next(creatures.Count)).Value;
                var monster = new Monster(GameManager.Instance.DungeonLevel.GetValidRandomPoint(true), data);
                monster.AddFlag("hasMoved", false);
                monster.Died += OnMonsterDied;
                Monsters.Add(monster);
                GameManager.Instance.DungeonLevel.AddTile(monster, Layers.Creature);
            }
        }

        /// <summary>
        /// A monster blocked by another that has not moved yet tries again after it, so the
        /// passes go on until every monster has moved or a pass changes nothing.
        /// </summary>
        public void ProcessMonsters()
        {
            foreach (var monster in Monsters)
            {
                monster.Flags["hasMoved"] = false;
            }
            int waiting = Monsters.Count;
            while (waiting > 0)
            {
                foreach (var monster in Monsters.Where(m => !m.Flags["hasMoved"]).ToList())
                {
                    monster.MoveToPlayer(Player.Position, Monsters);
                }
                int left = Monsters.Count(m => !m.Flags["hasMoved"]);
                waiting = left < waiting ? left : 0;
            }
        }

        /// <summary>
        /// The player fights the monsters on its square; the dead are taken off the level.
        /// </summary>
        public void CreatureCollisions()
        {
            var monsters = Monsters.Where(m => m.Position == Player.Position).ToList();
            if (monsters.Any())
            {
                GameManager.Instance.PlaySound(SoundList.Battle);
                ActionHelper.Fight(Player, monsters);
                GameManager.Instance.Redraw = true;
            }
        }

        public void CreaturesToTiles()
        {
            foreach (var monster in Monsters)
            {
                GameManager.Instance.DungeonLevel.AddTile(monster, Layers.Creature);
            }
            // The player goes in last so it is drawn over a monster on its square.
            GameManager.Instance.DungeonLevel.AddTile(Player, Layers.Creature);
        }

        /// <summary>
        /// Puts the player on a free square of the level that NextLevel has just built.
        /// </summary>
        public void NewLevel()
        {
            Player.Position = GameManager.Instance.DungeonLevel.GetValidRandomPoint(true);
        }

        private void OnMonsterDied(object sender, EventArgs e)
        {
            if (Monsters.Remove((Monster)sender))
            {
                MonsterKilled(sender, e);
            }
        }
    }
}
