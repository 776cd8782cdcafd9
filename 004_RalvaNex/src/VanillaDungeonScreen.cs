/*
 * Sets up a dungeon game from a seed. Show runs the base screen, then StartGame builds the panels,
 * initialises the managers with the seed, and loads content before handing over to the base
 * StartGame. LoadContent registers the battle sound, creates the dungeon from Vanilla.xml and sets
 * up its layers before turning props into tiles, placing the player, giving the player fresh stats
 * and creating random objects. It finishes by binding the default keys.
 */
using System;
using System.Collections.Generic;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Graphs;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Helpers.Map.MapGeneration;
using RalvaNex.Entities;
using RalvaNex.Managers;
using RalvaNex.Enums;
using RalvaNex.Screens;

namespace RalvaNex
{
    public class VanillaDungeonScreen : DungeonScreen
    {
        #region Constructors

        /// <summary>
        /// When no seed is given, -1 is passed on to the base constructor.
        /// </summary>
        public VanillaDungeonScreen(int seed = -1)
            : base(seed)
        {
        }

        #endregion

        #region Misc Methods

        protected override void StartGame(int seed = -1)
        {
            SetupPanels();
            InitializeManagers(seed);
            LoadContent();

            base.StartGame(seed);
        }

        private void SetupPanels()
        {
            // The panels are listed in the order Top, Bottom, Left, Right, so their indices match
            // the Panels enum values 0 to 3. Only the left panel is a MenuPanel.
            PanelList = new List<Panel>
            {
                new Panel(new System.Drawing.Point(1, 1), Visualizer.GetScreenWidth() - 2, 5, "+", ConsoleColor.White),
                new Panel(new System.Drawing.Point(1, 27), Visualizer.GetScreenWidth() - 2, 20, "+", ConsoleColor.White),
                new MenuPanel(new System.Drawing.Point(1, 5), 38, Constants.DungeonHeight + 2, "+", ConsoleColor.White),
                new Panel(new System.Drawing.Point(60, 5), 38, Constants.DungeonHeight + 2, "+", ConsoleColor.White),
            };
        }

        private void LoadContent()
        {
            DungeonManager.Instance.SoundManager.AddCustomSound("Battle", "Battle.wav");

            DungeonManager.Instance.Dungeon = new Dungeon();
            DungeonManager.Instance.Dungeon.LoadData("Vanilla.xml");
            DungeonManager.Instance.Dungeon.SetupLayers();

            DungeonManager.Instance.PropManager.PropsToTiles();
            // The player goes to a random valid point and gets stats before any random dungeon
            // objects are created.
            DungeonManager.Instance.CreatureManager.SetupPlayer(DungeonManager.Instance.DungeonLevel.GetValidRandomPoint(true));
            DungeonManager.Instance.CreatureManager.Player.Stats = new Helpers.Stats();
            DungeonManager.Instance.DungeonLevel.CreateRandomDungeonObjects();

            SetDefaultKeys();
        }

        #endregion

        #region Show Methods

        public override void Show()
        {
            base.Show();

            // Each call to Show starts the game again, rebuilding the panels and creating a new
            // dungeon.
            StartGame(seed);
        }

        #endregion
    }
}
