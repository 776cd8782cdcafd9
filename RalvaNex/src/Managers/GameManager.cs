/*
 * A singleton holding one game's state: the dungeon and current level number, the random
 * generators, and the creature, prop, action and visualizer managers. Initialize seeds the
 * generators, resets the level and game-over flag, and rebuilds the managers. Each redraw empties
 * the level's layers, refills them from props and creatures, then visualizes them. NextLevel
 * appends a new level, stocks it, tells the creature manager and redraws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RalvaNex.Entities;
using RalvaNex.Enums;
using RalvaNex.Entities.Creatures;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Screens;
using SelvoDex;

namespace RalvaNex.Managers
{
    class GameManager
    {
        private static readonly GameManager instance = new GameManager();

        public Dungeon Dungeon = new Dungeon();
        public SoundManager SoundManager = new SoundManager();

        /// <summary>
        /// One-based; DungeonLevel subtracts 1 to index Dungeon.Levels.
        /// </summary>
        private int currentDungeonLevel = 1;

        public bool gameOver = false;
        public Random DungeonBuilderRandom;
        public Random MonsterRandom;
        public Random GeneralRandom;

        private int seed;

        public bool Redraw = false;

        public GameScreen GameScreen;
        public bool GodMode;

       public CreatureManager CreatureManager;
       public PropManager PropManager;
       public ActionManager ActionManager;
       public Visualizer DungeonVisualizer;

        public static GameManager Instance
        {
            get { return instance; }
        }

        public int CurrentDungeonLevel
        {
            get { return currentDungeonLevel; }
            set { currentDungeonLevel = value; }
        }

        public int Seed
        {
            get { return seed; }
        }

        public DungeonLevel DungeonLevel
        {
            // Level 1 is Levels[0]; the list must already hold that many levels or the access
            // throws.
            get { return Dungeon.Levels[currentDungeonLevel - 1]; }
            set { Dungeon.Levels[currentDungeonLevel - 1] = value; }
        }

        /// <summary>
        /// Never null. True when the player is alive and the game is inactive, for example after
        /// gameOver is set while Hits is above 0.
        /// </summary>
        public bool? PlayerHasWon
        {
            get {return (CreatureManager.PlayerAlive && IsGameActive == false);}
        }

        public bool IsGameActive 
        {
            // Turns false as soon as the player's Hits reach 0 or gameOver is set.
            get { return (CreatureManager.Player.Hits > 0 && gameOver == false); }
        }

        public Dictionary<string, string> Texts
        {
            get { return Dungeon.Data.Texts; }
        }

        public void Initialize(int seed = -1)
        {
            SetSeed(seed);

            currentDungeonLevel = 1;
            gameOver = false;
            InitializeManagers();
        }

        private void SetSeed(int seed = -1)
        {
            GeneralRandom = new Random();

            // -1 always means "make a seed", so it cannot be chosen as a seed itself. Both seeded
            // generators start from the same seed, so they yield identical sequences, and those
            // sequences repeat for a repeated seed. GeneralRandom stays unseeded.
            this.seed = (seed != -1) ? seed : CreateSeed(5);
            DungeonBuilderRandom = new Random(this.seed);
            MonsterRandom = new Random(this.seed);
        }

        public void InitializeManagers()
        {
            SoundManager = new SoundManager();
            CreatureManager = new CreatureManager();
            PropManager = new PropManager();
            ActionManager = new ActionManager();

            // Sized by the number of names in Actions.
            ActionManager.Initialize(Enum.GetNames(typeof(Actions)).Length);

            DungeonVisualizer = new Visualizer();
        }

        public void ForceRedraw()
        {
            // Setting the flag first makes DrawDungeon draw now instead of skipping.
            Redraw = true;
            DrawDungeon();
        }

        public void DrawDungeon()
        {
            if (Redraw)
            {
                // The layers are rebuilt before each draw, so moved creatures and removed props
                // leave no stale tiles.
                SetAllDungeonObjectsToTiles();
                DungeonVisualizer.Visualize(DungeonLevel, false);
                Redraw = false;
            }
        }
       
        private void SetAllDungeonObjectsToTiles()
        {
            // Clear must come first, because it empties the upper layers that the two managers
            // then refill.
            DungeonLevel.Clear();
            PropManager.PropsToTiles();
            CreatureManager.CreaturesToTiles();
        }

        public void PlaySound(SoundList sound)
        {
            Instance.SoundManager.PlaySound(sound.ToString());
        }

        private int CreateSeed(int length)
        {
            // Random.Next excludes its upper bound, so the first digit is 1 to 8 and the others 0
            // to 8. With length 5 the seed falls between 10000 and 88888.
            StringBuilder seed = new StringBuilder(GeneralRandom.Next(1,9).ToString());
            for (int i = 0; i < length - 1; i++)
            {
                seed.Append(GeneralRandom.Next(0, 9).ToString());
            }
            return int.Parse(seed.ToString());
        }

        public static void NextLevel()
        {
            // Raised first so the appended level sits at Levels[CurrentDungeonLevel - 1], where
            // DungeonLevel reads. This holds when Levels had one entry per earlier level: going
            // from 1 to 2 appends Levels[1].
            Instance.CurrentDungeonLevel += 1;
            Instance.Dungeon.Levels.Add(new DungeonLevel(Instance.CurrentDungeonLevel, Constants.DungeonWidth, Constants.DungeonHeight));
            Instance.DungeonLevel.CreateRandomDungeonObjects();
            Instance.CreatureManager.NewLevel();
            Instance.ForceRedraw();
        }
    }
}
