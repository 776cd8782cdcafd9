/*
 * Central singleton for the running dungeon. It owns the seeded random generators, the Dungeon and
 * its levels, the creature and prop managers, and the visualizer. Initialize must run before
 * anything reads DungeonLevel or IsGameActive. It builds level 1, then the managers, then the
 * random objects, and finally caches the player. Drawing is gated by the Redraw flag: DrawDungeon
 * rebuilds the level's tiles and visualizes only while that flag is set.
 */
using System;
using System.Linq;
using System.Text;
using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Entities;
using ReallyReallyReallySimpleRoguelike.Screens;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    class DungeonManager
    {
        #region Globals
        private static readonly DungeonManager instance = new DungeonManager();
        public static DungeonManager Instance { get { return instance; } }

        public Random DungeonBuilderRandom;
        public Random GeneralRandom;
        int seed;

        public Dungeon Dungeon;
        int currentDungeonLevel = 1;
        Player player;

        public CreatureManager CreatureManager;
        public PropManager PropManager;

        public DungeonVisualizer DungeonVisualizer;
        public bool gameOver;
        public bool Redraw;
        QuitScreen quitScreen;
        #endregion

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
            // currentDungeonLevel is 1-based, so level 1 is Levels[0].
            get { return Dungeon.Levels[currentDungeonLevel - 1]; }
            set { Dungeon.Levels[currentDungeonLevel - 1] = value;  }
        }
        public bool? PlayerHasWon 
        { 
            get 
            { 
                // The getter never yields null. It is true only once the game has ended with the
                // player still alive.
                return CreatureManager.PlayerAlive && !IsGameActive; 
            }            
        }
        public bool IsGameActive
        {
            get
            {
                return player.Hits > 0 && gameOver == false;
            }
        }
        #region Public methods
        public void Initialize(int seed = -1)
        {
            if (quitScreen == null)
            {
                quitScreen = new QuitScreen();
            }
            SetSeed(seed);
            currentDungeonLevel = 1;
            gameOver = false;

            Dungeon = new Dungeon();
            // The level must exist before InitializeManagers runs, because the PropManager
            // constructor places a stairwell through DungeonLevel.GetValidRandomPoint.
            Dungeon.Levels.Add(new DungeonLevel(currentDungeonLevel, Constants.DungeonWidth, Constants.DungeonHeight));

            InitializeManagers();
            DungeonLevel.CreateRandomDungeonObjects();
            
            player = CreatureManager.Player;
        }

        private void SetSeed(int seed = -1)
        {
            // A seed of -1 means none was given, so a five-digit seed is made from the time-seeded
            // GeneralRandom. DungeonBuilderRandom is seeded from that value, so passing the same
            // seed gives the same sequence from DungeonBuilderRandom.
            GeneralRandom = new Random();            
            if (seed != -1)
            {
                this.seed = seed;
            }
            else
            {
                this.seed = CreateSeed(5);
            }
            DungeonBuilderRandom = new Random(this.seed);
        }

        private void InitializeManagers()
        {
            // Order matters: DungeonVisualizer reads CreatureManager.Player in a field
            // initializer.
            CreatureManager = new CreatureManager();
            PropManager = new PropManager();
            DungeonVisualizer = new DungeonVisualizer();
        }

        public void ForceRedraw()
        {
            Redraw = true;
            DrawDungeon();
        }

        public void DrawDungeon()
        {
            if (Redraw == true)
            {
                SetAllDungeonObjectsToTiles();
                DungeonVisualizer.Visualize(DungeonLevel, false);
                Redraw = false;
            }
        }

        void SetAllDungeonObjectsToTiles()
        {
            // The level's tiles are rebuilt from scratch on every redraw: first cleared, then
            // props, creatures and walls are added in that order.
            DungeonLevel.Clear();
            PropManager.PropsToTiles();
            CreatureManager.CreaturesToTiles();
            DungeonLevel.walls.ToList().ForEach(w => DungeonLevel.AddTile(w));
        }

        public void PlaySound(SoundList sound)
        {
            GameManager.Instance.SoundManager.PlaySound(sound.ToString());
        }
        #endregion
        #region Private Methods

        private int CreateSeed(int length)
        {
            StringBuilder sb;
            // Random.Next's upper bound is exclusive, so the first digit is 1 to 8 and the rest
            // are 0 to 8. Digits 3, 0, 7, 1, 2 give 30712, and the non-zero first digit keeps the
            // seed at five digits.
            int firstDigit = GeneralRandom.Next(1, 9);
            sb = new StringBuilder(firstDigit.ToString());
            for (int i = 0; i < length - 1; i++)
            {
                sb.Append(GeneralRandom.Next(0, 9).ToString());
            }
            return int.Parse(sb.ToString());
        }
        #endregion
    }
}
