/*
 * Runs a game. The constructor sets up default keys, a title panel and an info panel, and the
 * replay and quit screens. Show starts a game from a seed and loops over input, logic and drawing
 * while DungeonManager reports the game active. Each turn DoLogic sets its turn flags and lets
 * ProcessInput clear them for actions that take no turn. It then resolves a fireball, checks the
 * tile under the player and lets the monsters act. When the loop ends, a victory or game-over
 * screen and the replay prompt follow, and the replay prompt can start a new game from inside this
 * one.
 */
using ReallyReallyReallySimpleRoguelike.Entities;
using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelike.Properties;

using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using System.Drawing;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class DungeonScreen : Screen
    {
        public ReplayScreen replayScreen;
        public QuitScreen QuitScreen;
        TextScreen concludeGameScreen;
        Player player;
        /// <summary>
        /// Allows one jump per level; StartGame and MoveToNextLevel clear it.
        /// </summary>
        bool hasJumped;
        bool hasFired;
        private bool playerMoved;
        
        /// <summary>
        /// DoLogic sets this and playerMoved to true each turn; ProcessInput clears them when
        /// monsters should not act or the tile should not be checked.
        /// </summary>
        private bool processMonsters;
        public ActionManager ActionManager;

        /// <summary>
        /// Panel borders are drawn only while this is true; Show and ReDraw set it, and one draw
        /// clears it.
        /// </summary>
        private bool drawPanels = true;

        public DungeonScreen()
            : base()
        {

            ActionManager = new ActionManager();
            // Builds the action maps and direction vectors; input checks and Creature lookups
            // depend on this call.
            ActionManager.SetDefaultKeys();

            // Panels[0] holds the level title and Panels[1] the sword HUD; the code refers to them
            // by these indexes.
            Panels = new List<Panel>();
            // Title Panel
            Panels.Add(new Panel(new Point(4, 1), DungeonVisualizer.GetScreenWidth() - 9, 5, "+", ConsoleColor.White));
            // Info Panel
            Panels.Add(new Panel(new Point(4, 27), 
                DungeonVisualizer.GetScreenWidth() - 9, 5, "+", ConsoleColor.White));

            replayScreen = new ReplayScreen();
            QuitScreen = new QuitScreen();
        }

        public void ReDraw()
        {
            // Forces borders and a fresh title to be drawn; used after a level change.
            drawPanels = true;
            DrawTitle();
            DoDraw();
        }

        public override void Show()
        {
            // Passes -1 explicitly, the value ReplayScreen uses for a new rather than repeated
            // game.
            Show(-1);
            base.Show();
        }

        // takes a seed value
        public void Show(int seed = -1)
        {
            Console.Clear();
            drawPanels = true;
            StartGame(seed);
            // StartGame already runs the loop and the end screens; this loop repeats only if the
            // game is active again when StartGame returns.
            MainGameLoop();
            base.Show();
        }

        private void StartGame(int seed = -1)
        {
            // Builds the dungeon from the seed before the level, visualizer and player are read
            // below.
            DungeonManager.Instance.Initialize(seed);

            GameManager.Instance.GameTime.Restart();
            DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
            DungeonManager.Instance.ForceRedraw();
            
            DrawTitle();
            // Fetched only after Initialize, so it is whatever player that call left in
            // CreatureManager.
            player = DungeonManager.Instance.CreatureManager.Player;
            hasJumped = false;
            hasFired = false;

            // Blocks until IsGameActive turns false; PlayerHasWon must then hold a value, because
            // reading .Value on an unset nullable throws.
            MainGameLoop();
            
            // Game is now inactive.  Set up post-game screen, which is the victory/gameover screen and keep the final visuals on the screen
            if (DungeonManager.Instance.PlayerHasWon.Value)
            {
                concludeGameScreen = new TextScreen("Victory");
            }
            else
            {
                concludeGameScreen = new TextScreen("GameOver");
            }
            concludeGameScreen.Show();
            // If the player chooses to play again, the next game runs inside this call.
            replayScreen.Show();
        }

        private void DrawTitle()
        {
            // Title Panel
            Panels[0].Clear();
            Panels[0].Write(DungeonManager.Instance.DungeonLevel.ToString(), ConsoleColor.White, TextAlignment.Center);
        }

        private void MainGameLoop()
        {
            // Input is read before logic so that ProcessInput sees this frame's keys.
            while (DungeonManager.Instance.IsGameActive)
            {
                HandleInput();
                DoLogic();
                DoDraw();
            }
        }

        private void DoDraw()
        { 
            if (drawPanels)
            {
                foreach (Panel p in Panels)
                    p.Draw();
                
                drawPanels = false;
            }

            // The HUD and dungeon are drawn every frame, unlike the panel borders.
            DisplayHUD();
            DungeonManager.Instance.DrawDungeon();
        }

        private void DisplayHUD()
        {
            // needs to rewrite every time as player information gets modified
            if (DungeonManager.Instance.CreatureManager.Player.Inventory.Any())
            {
                // One star per use left on the first inventory item; for example, 3 uses shows
                // "Sword: ***". An empty inventory clears the panel instead.
                StringBuilder swordUsesDisplay = new StringBuilder("Sword: ");
                for (int i = 0; i < DungeonManager.Instance.CreatureManager.Player.Inventory[0].UsesRemaining; i++)
                {
                    swordUsesDisplay.Append("*");
                }
                Panels[1].Write(swordUsesDisplay.ToString(), ConsoleColor.White, TextAlignment.Center);
            }
            else
            {
                Panels[1].Clear();
            }
        }

        public void DoLogic()
        {
            // Assume a full turn; ProcessInput clears these for actions that take none, and with
            // no action also clears Redraw.
            processMonsters = true;
            playerMoved = true;
            DungeonManager.Instance.Redraw = true;

            // gets input from user and processes it
            ProcessInput();

            // Resolved in full, flight and kills included, before the tile check and the monster
            // turn.
            Fireball fireball = DungeonManager.Instance.PropManager.Fireball;
            // Update fireball if active
            if (fireball.IsActive)
            {
                ProcessFireball(fireball);
            }

            // check if player is standing on interactive item and act accordingly
            // Ex: pick up sword or go up/down stairs
            if (playerMoved)
            {
                CheckNewTile();
            }

            // update monsters if not jumping, standing on an exit, etc.
            if (processMonsters)
            {
                DungeonManager.Instance.CreatureManager.ProcessMonsters();
            }
        }

        public void HandleInput()
        {
            GameManager.Instance.InputManager.ReadKeys();
        }

        private void CheckNewTile()
        {
            // GetTile returns what lies under the player, such as a sword or stairwell.
            Point playerPos = new Point(player.X, player.Y);

            Tile t = DungeonManager.Instance.DungeonLevel.GetTile(playerPos);

            // Picks up and remove the sword 
            if (t is Sword && player.Inventory.Count == 0)
            {
                // A sword is taken only while the inventory is empty, so this path never gives the
                // player a second item.
                Sword s = (Sword)DungeonManager.Instance.DungeonLevel.GetTile(playerPos);
                player.Inventory.Add(s);
                DungeonManager.Instance.PropManager.RemoveSword(s);
            }
            // goes to next level if dungeon if player walks on exit/stair tile
            else if (t is Stairwell)
            {
                // Example: stairs on level 4 lead to level 5, while stairs on level 5 or higher
                // set gameOver instead of loading a level.
                if (DungeonManager.Instance.CurrentDungeonLevel >= 5)
                {
                    DungeonManager.Instance.gameOver = true;
                }
                else
                {
                    MoveToNextLevel();
                }     
            }
        }

        private void MoveToNextLevel()
        {
            hasJumped = false;
            hasFired = false;

            // Loads new level
            DungeonManager.Instance.CurrentDungeonLevel++;
            DungeonManager.Instance.Dungeon.Levels.Add(new DungeonLevel(DungeonManager.Instance.CurrentDungeonLevel, Constants.DungeonWidth, Constants.DungeonHeight));
            DungeonManager.Instance.DungeonLevel.CreateRandomDungeonObjects();
            // Monsters skip the turn in which the level changes.
            processMonsters = false;
            // Goes through GameManager's DungeonScreen; ReDraw redraws the borders and writes the
            // new level's title.
            GameManager.Instance.DungeonScreen.ReDraw();
        }

        private void ProcessInput()
        {
            // Taken from GameManager's DungeonScreen, not from this instance's field.
            ActionManager _action = GameManager.Instance.DungeonScreen.ActionManager;
            Player _player = DungeonManager.Instance.CreatureManager.Player;

            // player mvt
            if (_action.IsActionPushed(Actions.North))
            {
                // The else-if chain handles only the first matching action per frame. MovePlayer's
                // result sets both flags, so when it returns false, no monster acts and no tile is
                // checked.
                playerMoved = processMonsters = _player.MovePlayer(Direction.N, 1);
            }
            else if (_action.IsActionPushed(Actions.South))
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.S, 1);
            }
            else if (_action.IsActionPushed(Actions.East))
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.E, 1);
            }
            else if (_action.IsActionPushed(Actions.West))
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.W, 1);
            }
            // player jump
            else if (_action.IsActionPushed(Actions.JumpNorth) && !hasJumped)
            {
                // Once hasJumped is set, a jump press falls through to later checks and, with
                // nothing else pushed, to the final else, which takes no turn.
                playerMoved = processMonsters = _player.MovePlayer(Direction.N, Constants.JumpDistance);
                hasJumped = true;
            }
            else if (_action.IsActionPushed(Actions.JumpSouth) && !hasJumped)
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.S, Constants.JumpDistance);
                hasJumped = true;
            }
            else if (_action.IsActionPushed(Actions.JumpEast) && !hasJumped)
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.E, Constants.JumpDistance);
                hasJumped = true;
            }
            else if (_action.IsActionPushed(Actions.JumpWest) && !hasJumped)
            {
                playerMoved = processMonsters = _player.MovePlayer(Direction.W, Constants.JumpDistance);
                hasJumped = true;
            }
            // stay put
             else if (_action.IsActionPushed(Actions.Wait))
             {
                 // Waiting still lets monsters act, because processMonsters stays true, but the
                 // tile underfoot is not rechecked.
                 playerMoved = false;
             }
                // quit game/give up
            else if (_action.IsActionPushed(Actions.Quit))
            {
                GameManager.Instance.DungeonScreen.QuitScreen.Show();
                // The overlay covered the map, so the whole level is redrawn; no turn passes.
                DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
                processMonsters = playerMoved = false;
            }
            // help screen
            else if (_action.IsActionPushed(Actions.Help))
            {
                TextScreen gameHelpScreen = new TextScreen("Help");
                gameHelpScreen.Show();
                DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
                processMonsters = playerMoved = false;
            }

            // enable/disable follow monster mode
            else if (_action.IsActionPushed(Actions.FollowToggle))
            {
                if (Settings.Default.FollowToggle)
                {
                    Settings.Default.FollowToggle = false;
                }
                else
                {
                    Settings.Default.FollowToggle = true;
                }
                Settings.Default.Save();
                processMonsters = playerMoved = false;
            }

            // enables/disables sound
            else if (_action.IsActionPushed(Actions.SoundToggle))
            {
                if (Settings.Default.SoundToggle)
                {
                    Settings.Default.SoundToggle = false;
                }
                else
                {
                    Settings.Default.SoundToggle = true;
                    // PlaySound checks SoundToggle, so this click is heard only when turning sound
                    // on, after the setting has changed.
                    GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                }
                Settings.Default.Save();
                processMonsters = playerMoved = false;
            }
            else if (_action.IsActionPushed(Actions.ChangeAnimationSpeed))
            {
                // Starting from 100 the speed cycles 100, 67, 34; the next step gives 1, which is
                // below 34 and wraps back to 100.
                Settings.Default.AnimationSpeed -= 33;
                if (Settings.Default.AnimationSpeed < 34)
                {
                    Settings.Default.AnimationSpeed = 100;
                }
                Settings.Default.Save();
                GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                processMonsters = playerMoved = false;
            }
            else
            {
                // No recognised action: no turn passes and the dungeon is not redrawn.
                processMonsters = playerMoved = DungeonManager.Instance.Redraw = false;
            }
  
            
        }

        private void ShootFireball(Direction d)
        {
            // Starts at the player's position; DoLogic resolves it once IsActive is true.
            DungeonManager.Instance.PropManager.Fireball = new Fireball(player.Position, d);
            DungeonManager.Instance.PropManager.Fireball.IsActive = true;
            hasFired = true;
        }

        private static void ProcessFireball(Fireball fireball)
        {
            List<Monster> list;
            // Moves one square at a time until its position is no longer OK to move into, killing
            // the monsters on each square, all within this call.
            while (DungeonManager.Instance.DungeonLevel.IsOKToMove(fireball.Position))
            {
                DungeonManager.Instance.PropManager.Fireball.Move(fireball.Position, fireball.Direction, 1);
                // Copied to a list first, so the query is not enumerated while Kill may change the
                // monster collection.
                list = DungeonManager.Instance.CreatureManager.monsters.Where<Monster>((Monster m) =>
                    m.X == fireball.X && m.Y == fireball.Y).ToList();
                foreach (Monster m in list)
                {
                    fireball.Kill(m);
                    DungeonManager.Instance.PlaySound(SoundList.Battle);
                    // Shows an impact glyph during the flash, then restores the travel glyph and
                    // turns it magenta.
                    fireball.ImageCharacter = "*";
                    DungeonManager.Instance.DungeonVisualizer.Flash(fireball, 10, 100);
                    fireball.ImageCharacter = "o";
                    fireball.Color = ConsoleColor.Magenta;
                }
                DungeonManager.Instance.ForceRedraw();
            }            
            // Deactivated so DoLogic skips it next turn; Redraw makes sure the final state is
            // drawn.
            DungeonManager.Instance.PropManager.Fireball.IsActive = false;
			DungeonManager.Instance.Redraw = true;
        }
    }
}
