/*
 * Runs the turn-based dungeon play screen: StartGame shows the welcome text, draws the level and
 * enters a loop that, while the dungeon manager reports the game active, reads one key, applies
 * it, advances any fireball, tile effects and monsters, then redraws. ProcessInput decides for
 * each key whether it costs a turn by setting the shared processMonsters and player.hasMoved
 * flags, which DoLogic then reads. Jump, shoot, open, look and the build menu each spin their own
 * input loop until a direction or a cancel key arrives. Panels are used by index: 0 for the title,
 * 1 for prompts and messages, 2 for the build menu and 3 for the weapon and kill HUD. When play
 * ends, the replay screen and then the victory or game-over screen are pushed, unless the player
 * quit.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Text;
using RalvaNex.Enums;
using RalvaNex.Managers;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Actions;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;

namespace RalvaNex.Screens
{
    /// <summary>
    /// Class that handles logic and drawing of game screen.
    /// </summary>
    public abstract class DungeonScreen : Screen
    {
        #region Fields

        private Player player;
        protected int seed;
        /// <summary>
        /// True when monsters should act during the current pass; DoLogic reads it after input, so
        /// a key that costs no turn leaves monsters still.
        /// </summary>
        private bool processMonsters;
        /// <summary>
        /// Set only by a confirmed quit; MainGameLoop then returns without pushing the replay and
        /// end screens.
        /// </summary>
        private bool Exit;
        /// <summary>
        /// Milliseconds that must pass after lastCall before MainGameLoop enters its loop.
        /// </summary>
        private long delay = 16;
        private long lastCall;
        /// <summary>
        /// Keeps the build menu's input loop in ProcessInput running; each menu handler sets it
        /// false to leave that loop.
        /// </summary>
        private bool ShowBuildMenu;
        /// <summary>
        /// Weapon uses count last drawn in the HUD; setting it to -1 forces DisplayHUD to rewrite
        /// the weapon line on the next draw.
        /// </summary>
        private int olduses;
        /// <summary>
        /// Records that the HUD weapon line has already been cleared, so an empty weapon slot
        /// clears it once and not on every frame.
        /// </summary>
        private bool clear;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the seed; nothing is initialized or drawn until a caller runs
        /// InitializeManagers and StartGame.
        /// </summary>
        protected DungeonScreen(int seed = -1)
        {
            SetSeed(seed);
        }

        #endregion

        #region Methods

        /// <summary>
        /// StartGame reads the player and level from DungeonManager, so that state has to be set up
        /// beforehand, as InitializeManagers does.
        /// </summary>
        protected virtual void StartGame(int seed = -1)
        {
            new TextScreen(DungeonManager.Instance.Texts["Welcome"]).Show();
            player = DungeonManager.Instance.CreatureManager.Player;
            ResetBools();
            InitialDraw();
            // Any weapon change sets olduses to -1 so the HUD shows the new weapon even if its
            // uses count matches the old one.
            DungeonManager.Instance.CreatureManager.Player.WeaponChanged += resetOldUses;
            MainGameLoop();
        }

        private void MainGameLoop()
        {
            // The timing check gates entry to the loop once; inside it, each pass is input, then
            // logic, then drawing, until IsGameActive turns false.
            if (GameManager.Instance.Time.ElapsedMilliseconds > lastCall + delay)
            {
                lastCall = GameManager.Instance.Time.ElapsedMilliseconds;
                while (DungeonManager.Instance.IsGameActive)
                {
                    ProcessInput();
                    // Returning here skips the replay and end screens below, so a quit goes
                    // straight back to whatever called StartGame.
                    if (Exit) return;
                    DoLogic();
                    DoDraw();
                }
            }
            // The replay screen is pushed before the victory or game-over text, which is pushed
            // last.
            GameManager.Instance.ScreenStack.Push(new ReplayScreen(this));
            AddVictoryScreen();
        }

        /// <summary>
        /// Poll the Dungeon and Game managers for button status.
        /// </summary>
        public void GetInput()
        {
            GameManager.Instance.InputManager.ReadKeys();
        }

        /// <summary>
        /// Do game housekeeping, like run monsters and keep track of time.
        /// </summary>
        public void DoLogic()
        {
            // ProcessFireball blocks until the fireball stops, so a shot resolves fully before the
            // tile check and before monsters move.
            Fireball fireball = DungeonManager.Instance.PropManager.Fireball;
            if (fireball.Active) ProcessFireball(fireball);
            if (player.hasMoved)
            {
                // Tile effects such as collisions, auto pickup and stairs are checked only after a
                // successful move or jump.
                CheckNewTile();
            }
            if (processMonsters)
            {
                DungeonManager.Instance.CreatureManager.ProcessMonsters();
            }
        }

        /// <summary>
        /// Do the drawing for the screen.
        /// </summary>
        private void DoDraw()
        {
            // drawPanels comes from the base screen; panels repaint only when it is set, as by
            // Show and ReDraw, then it is cleared so later frames skip them.
            if (drawPanels)
            {
                foreach (Panel panel in PanelList)
                    panel.Draw();
                drawPanels = false;
            }
            DisplayHUD();
            DungeonManager.Instance.DrawDungeon();
        }

        /// <summary>
        /// Each item's handler sets ShowBuildMenu false, which ends the menu loop in ProcessInput's
        /// Build branch.
        /// </summary>
        private void SetupMenu(Menu menu)
        {
            menu.Add(new MenuItem("Wall", new EventHandler(SelectWall)));
            menu.Add(new MenuItem("Door", new EventHandler(SelectDoor)));
            menu.Add(new MenuItem("Remove", new EventHandler(SelectRemove)));
            menu.Add(new MenuItem("Cancel", new EventHandler(SelectCancel)));
        }

        private void SelectWall(object sender, EventArgs e)
        {
            PanelList[2].Clear(true);
            // The wall goes on the player's own square; processMonsters and hasMoved stay true, so
            // building costs a turn.
            ActionHelper.Build(new Tile(player.Position, DungeonManager.Instance.Dungeon.Data.Tiles["Wall"]));
            ShowBuildMenu = false;
        }

        private void SelectDoor(object sender, EventArgs e)
        {
            PanelList[2].Clear(true);
            ActionHelper.Build(new Door(new Point(0, 0)));
            ShowBuildMenu = false;
        }

        private void SelectRemove(object sender, EventArgs e)
        {
            PanelList[2].Clear(true);
            ActionHelper.Remove();
            ShowBuildMenu = false;
        }

        private void SelectCancel(object sender, EventArgs e)
        {
            ShowBuildMenu = false;
            PanelList[2].Clear(true);
            // Cancel is the only menu choice that also clears the turn flags, so backing out costs
            // nothing.
            processMonsters = player.hasMoved = false;
        }

        private void ProcessInput()
        {
            GetInput();
            ActionManager am = DungeonManager.Instance.ActionManager;
            // Every flag starts true and each branch below overrides what it needs; the final else
            // clears all three when no known action was pushed.
            player.hasMoved = processMonsters = DungeonManager.Instance.Redraw = true;

            // Only the first matching action in this chain is handled in a pass, in the order
            // written.
            if (am.IsActionPushed(Actions.North))
            {
                // Both flags take MovePlayer's result, so a blocked step costs no turn and
                // triggers no tile check.
                player.hasMoved = processMonsters = player.MovePlayer(Direction.N);
            }
            else if (am.IsActionPushed(Actions.South))
            {
                player.hasMoved = processMonsters = player.MovePlayer(Direction.S);
            }
            else if (am.IsActionPushed(Actions.East))
            {
                player.hasMoved = processMonsters = player.MovePlayer(Direction.E);
            }
            else if (am.IsActionPushed(Actions.West))
            {
                player.hasMoved = processMonsters = player.MovePlayer(Direction.W);
            }
            else if (am.IsActionPushed(Actions.Jump))
            {
                // DoJump sets the turn flags itself from the jump's outcome or a cancel.
                DoJump();
                PanelList[1].Clear(true);
            }
            else if (am.IsActionPushed(Actions.Shoot))
            {
                ShootFireball();
                PanelList[1].Clear(true);
            }
            else if (am.IsActionPushed(Actions.Pick))
            {
                // Picking up and dropping clear both flags, so they cost no turn and skip the tile
                // check.
                ActionHelper.Get(player.Position);
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.Drop))
            {
                ActionHelper.Put(player.Position);
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.Look))
            {
                DoLook();
                PanelList[1].Clear(true);
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.Build))
            {
                // Opens the build menu in panel 2 and keeps handing input to it until a handler
                // clears ShowBuildMenu.
                ShowBuildMenu = true;
                MenuPanel mp = (MenuPanel)PanelList[2];
                Menu menu = mp.Menu;
                menu.Clear();
                SetupMenu(menu);
                mp.DrawMenu();
                while (ShowBuildMenu)
                {
                    mp.HandleInput();
                }
                PanelList[2].Clear(true);
                PanelList[1].Clear(true);
                DungeonManager.Instance.Redraw = true;
            }
            else if (am.IsActionPushed(Actions.Trap))
            {
                // The turn flags stay true here, so setting, disarming or placing a trap costs a
                // turn.
                DoTrap();
                PanelList[1].Clear(true);
                DungeonManager.Instance.Redraw = true;
            }
            else if (am.IsActionPushed(Actions.Open))
            {
                // Flags stay true unless DoOpen is cancelled, so choosing a direction costs a turn
                // even when no door is there.
                DoOpen();
                DungeonManager.Instance.Redraw = true;
            }
            else if (am.IsActionPushed(Actions.Wait))
            {
                // Only hasMoved is cleared: monsters still act, but the player's tile is not
                // checked again.
                player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.Quit))
            {
                ShowQuitScreen();
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.Help))
            {
                ShowHelpScreen();
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.FollowToggle))
            {
                // Toggles like these, and the god mode and animation speed keys below, clear both
                // flags so they take no turn; only the sound setting is saved right away.
                Settings.Default.FollowToggle = GameManager.Instance.ToggleSetting(Settings.Default.FollowToggle);
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.SoundToggle))
            {
                Settings.Default.SoundToggle = GameManager.Instance.ToggleSetting(Settings.Default.SoundToggle);
                Settings.Default.Save();
                GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.ToggleGodMode))
            {
                DungeonManager.Instance.GodMode = GameManager.Instance.ToggleSetting(DungeonManager.Instance.GodMode);
                processMonsters = player.hasMoved = false;
            }
            else if (am.IsActionPushed(Actions.ChangeAnimationSpeed))
            {
                GameManager.Instance.ChangeAnimSpeed();
                processMonsters = player.hasMoved = false;
            }
            else
            {
                processMonsters = player.hasMoved = DungeonManager.Instance.Redraw = false;
            }
        }

        /// <summary>
        /// On a square that already holds a trap, the key flips it between set and disarmed;
        /// otherwise a new trap is added at the player's position.
        /// </summary>
        private void DoTrap()
        {
            if (DungeonManager.Instance.DungeonLevel.SquareContainsTrap(player.Position))
            {
                Trap trap = DungeonManager.Instance.DungeonLevel.GetTiles(player.Position).OfType<Trap>().FirstOrDefault();
                if (trap.IsSet) trap.Disarm();
                else trap.Set();
            }
            else
            {
                DungeonManager.Instance.PropManager.Add(new Trap(player.Position));
            }
        }

        private static void ShowHelpScreen()
        {
            new TextScreen(DungeonManager.Instance.Texts["Help"]).Show();
            // A full visualization repaints the dungeon that the help text covered.
            DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
        }

        private void ShowQuitScreen()
        {
            QuitScreen qs = new QuitScreen();
            // Only a yes answer sets Exit; a no repaints the dungeon behind the dialog.
            if (qs.ShowYesNo(this))
            {
                Exit = true;
            }
            else
            {
                DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
            }
        }

        private void DoJump()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            // Forces the HUD weapon line to repaint after the prompt panel is used.
            olduses = -1;

            // The jump can be used once per level; hasJumped is reset in ResetBools and
            // MoveToNextLevel.
            if (player.hasJumped)
            {
                PanelList[1].Clear(true);
                PanelList[1].Write(Strings.Used);
                processMonsters = player.hasMoved = false;
                WaitKey();
                PanelList[1].Clear(true);
            }
            else
            {
                bool CircleJump = true;
                // Loops until a direction or a cancel key arrives; any other key just re-prompts.
                while (CircleJump)
                {
                    Direction dir = GetDirectionFromUser();

                    if (dir != Direction.Wait)
                    {
                        // The jump only counts as spent, and only costs a turn, when MovePlayer
                        // reports success over JumpDistance squares.
                        player.hasJumped = processMonsters = player.hasMoved = player.MovePlayer(dir, Constants.JumpDistance);
                        CircleJump = false;
                    }
                    else if (am.IsActionPushed(Actions.Quit) || am.IsActionPushed(Actions.Jump))
                    {
                        processMonsters = player.hasMoved = CircleJump = false;
                    }
                }
                PanelList[1].Clear(true);
            }
        }

        private void DoOpen()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            bool door = true;
            while (door)
            {
                Direction dir = GetDirectionFromUser();
                if (dir != Direction.Wait)
                {
                    // Only the square next to the player in the chosen direction is searched, and
                    // only its first Door is opened.
                    Point pos = DungeonLevel.GetNewPosition(player.Position, dir);
                    Door d = DungeonManager.Instance.DungeonLevel.GetTiles(pos).OfType<Door>().FirstOrDefault();
                    if (d != null)
                    {
                        d.Open();
                        processMonsters = true;
                    }

                    // The loop ends once a direction is given, whether or not a door was found.
                    door = false;
                }
                else if (am.IsActionPushed(Actions.Quit) || am.IsActionPushed(Actions.Jump))
                {
                    processMonsters = player.hasMoved = door = false;
                }
            }
            PanelList[1].Clear(true);
        }

        public Direction GetDirectionFromUser()
        {
            PanelList[1].Write(Strings.ChooseDirection);
            GetInput();
            return GetDirection();
        }

        /// <summary>
        /// Direction.Wait here means that no direction key was pushed, not that the Wait action was
        /// pushed; callers use it to keep looping or to check for cancel keys.
        /// </summary>
        private static Direction GetDirection()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            Direction newAction;
            if (am.IsActionPushed(Actions.North)) newAction = Direction.N;
            else if (am.IsActionPushed(Actions.South)) newAction = Direction.S;
            else if (am.IsActionPushed(Actions.East)) newAction = Direction.E;
            else if (am.IsActionPushed(Actions.West)) newAction = Direction.W;
            else newAction = Direction.Wait;
            return newAction;
        }

        /// <summary>
        /// Registers this screen with DungeonManager and restarts the game clock.
        /// </summary>
        protected void InitializeManagers(int seed)
        {
            DungeonManager.Instance.Initialize(seed);
            DungeonManager.Instance.DungeonScreen = this;
            GameManager.Instance.GameTime.Restart();
        }

        private void ResetBools()
        {
            // Jump and fireball are once-per-level abilities; clearing both flags makes them
            // available again.
            player.hasJumped = player.hasFired = false;
        }

        private void InitialDraw()
        {
            DungeonManager.Instance.DungeonVisualizer.ForceFullVisualization(DungeonManager.Instance.DungeonLevel);
            DungeonManager.Instance.ForceRedraw();
            DrawTitle();
        }

        private void DrawTitle()
        {
            PanelList[0].Clear(true);
            // Panel 0 shows the current level's text form as the title.
            PanelList[0].Write(DungeonManager.Instance.DungeonLevel.ToString());
        }

        private static void AddVictoryScreen()
        {
            // PlayerHasWon is read with .Value, so it has to hold a value by the time the main
            // loop ends.
            GameManager.Instance.ScreenStack.Push(DungeonManager.Instance.PlayerHasWon.Value ?
                                                    new TextScreen(DungeonManager.Instance.Texts["Victory"]) :
                                                        new TextScreen(DungeonManager.Instance.Texts["GameOver"]));
        }

        /// <summary>
        /// Sets drawPanels before drawing so the panels repaint along with the title, HUD and
        /// dungeon.
        /// </summary>
        public void ReDraw()
        {
            drawPanels = true;
            DrawTitle();
            DoDraw();
        }

        public override void Show()
        {
            active = true;
            // Exit is reset so a screen that was quit earlier can be shown and played again.
            Exit = false;
            Clear();
            drawPanels = true;
            base.Show();
        }

        private void DisplayHUD()
        {
            if (DungeonManager.Instance.CreatureManager.Player.WeaponSlot != null)
            {
                clear = false;
                var w = DungeonManager.Instance.CreatureManager.Player.WeaponSlot;
                // The weapon line is rebuilt only when the uses count changes; for a weapon with 3
                // uses left it reads the weapon name, a colon and three asterisks.
                if (w.UsesRemaining != olduses)
                {
                    StringBuilder line1 = new StringBuilder(w.Name + ": ");

                    for (int i = 0; i < w.UsesRemaining; i++)
                    {
                        line1.Append("*");
                    }
                    PanelList[3].Clear(true);
                    PanelList[3].Write(line1.ToString());
                }
                olduses = w.UsesRemaining;
            }
            else if(!clear)
            {
                PanelList[3].ClearLine(0);
                clear = true;
            }
            PanelList[3].Write(Strings.StatsMonstersKilled + ": " + player.Stats.MonstersKilled, 1);
        }

        private void CheckNewTile()
        {
            Point me = new Point(player.X, player.Y);
            // God mode skips creature collisions, so monsters on the player's square have no
            // effect.
            if (!DungeonManager.Instance.GodMode) DungeonManager.Instance.CreatureManager.CreatureCollisions();
            // With an empty weapon slot, stepping onto a square picks up from that square
            // automatically.
            if (player.WeaponSlot == null) ActionHelper.Get(me);
            TakeStairWell(me);
        }

        private void TakeStairWell(Point newPosition)
        {
            if (DungeonManager.Instance.DungeonLevel.GetTile(newPosition, Layers.Prop) is Stairwell)
            {
                // A stairwell on level 5 or beyond sets the game-over flag; lower levels advance
                // to the next one.
                if (DungeonManager.Instance.CurrentDungeonLevel >= 5)
                    DungeonManager.Instance.gameOver = true;
                else
                    MoveToNextLevel();
            }
        }

        private void MoveToNextLevel()
        {
            player.hasJumped = player.hasFired = false;

            DungeonManager.NextLevel();

            // Cleared after the level change so monsters on the new level do not act in this same
            // pass, since DoLogic checks this flag after CheckNewTile.
            processMonsters = false;
            ReDraw();
        }

        private void DoLook()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            bool draw = false;
            bool look = true;
            // The look cursor is a shared tile that is activated for drawing only while this mode
            // runs and is deactivated on exit.
            Tile cursorTile = DungeonManager.Instance.PropManager.LookTile;
            cursorTile.Active = true;
            cursorTile.Position = player.Position;
            while (look)
            {
                GetInput();
                if (am.IsActionPushed(Actions.North))
                {
                    // Moving the cursor marks a redraw; the new position is clamped to the dungeon
                    // below before any tile is read.
                    cursorTile.Y--;
                    draw = true;
                }
                else if (am.IsActionPushed(Actions.South))
                {
                    cursorTile.Y++;
                    draw = true;
                }
                else if (am.IsActionPushed(Actions.East))
                {
                    cursorTile.X++;
                    draw = true;
                }
                else if (am.IsActionPushed(Actions.West))
                {
                    cursorTile.X--;
                    draw = true;
                }
                else if (am.IsActionPushed(Actions.Quit) || am.IsActionPushed(Actions.Look))
                {
                    look = false;
                }

                if (draw)
                {
                    cursorTile.Position = DungeonLevel.ClampToDungeon(cursorTile.Position, false);
                    Tile topTile = (Tile)DungeonManager.Instance.DungeonLevel.GetTopTile(cursorTile.Position);
                    // The cursor copies the top tile's character and description but is recolored
                    // blue on dark cyan so it stands out.
                    cursorTile.ImageCharacter = topTile.ImageCharacter;
                    cursorTile.Description = topTile.Description;
                    cursorTile.Color = ConsoleColor.Blue;
                    cursorTile.Background = ConsoleColor.DarkCyan;

                    string desc = Strings.MysteryObject;
                    // Tiles with no description show the MysteryObject text.
                    if (topTile.Description != null) desc = topTile.Description;

                    PanelList[1].Clear(true);
                    PanelList[1].Write(desc);

                    DungeonManager.Instance.ForceRedraw();
                    draw = false;
                }
            }
            cursorTile.Active = false;
            DungeonManager.Instance.ForceRedraw();
        }

        private void ShootFireball()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            bool fire = true;
            // Forces the HUD weapon line to repaint after the prompt panel is used.
            olduses = -1;
            PanelList[1].Clear(true);
            if (player.hasFired)
            {
                PanelList[1].Write(Strings.Used);
                processMonsters = player.hasMoved = false;
                WaitKey();
                PanelList[1].Clear(true);
            }
            else
            {
                while (fire)
                {
                    Direction dir = GetDirectionFromUser();
                    // hasFired is checked again inside the loop so at most one shot is fired per
                    // prompt.
                    if (dir != Direction.Wait && !player.hasFired)
                    {
                        // The shot moves later, in DoLogic's ProcessFireball in the same pass; the
                        // turn flags stay true, so firing costs a turn.
                        player.ShootFireball(dir);
                        fire = false;
                    }
                    else if (am.IsActionPushed(Actions.Quit) || am.IsActionPushed(Actions.Shoot))
                    {
                        processMonsters = player.hasMoved = fire = false;
                    }
                }
                PanelList[1].Clear(true);
            }
        }

        private static void ProcessFireball(Fireball fireball)
        {
            // These locals shadow the fields; starting lastCall at 0 lets the first step run at
            // once, then one step per 120 ms.
            long lastCall = 0;
            long delay = 120;

            // The flight blocks the game loop and ends when the fireball is deactivated or its
            // current position fails IsOKToMove.
            while (fireball.Active && DungeonManager.Instance.DungeonLevel.IsOKToMove(fireball.Position))
            {
                if (GameManager.Instance.Time.ElapsedMilliseconds > lastCall + delay)
                {
                    lastCall = GameManager.Instance.Time.ElapsedMilliseconds;
                    // Range drops by one per step, so a fireball with range 5 moves at most 5
                    // squares, taking over 600 ms.
                    fireball.range--;
                    DungeonManager.Instance.PropManager.Fireball.Move(fireball.Position, fireball.Direction);
                    var monsters = DungeonManager.Instance.CreatureManager.Monsters.Where(m => m.X == fireball.X
                                                                                          && m.Y == fireball.Y).ToList();
                    foreach (var monster in monsters)
                    {
                        // Every monster on the fireball's square is killed, and any hit ends the
                        // flight after a brief flash.
                        fireball.Kill(monster);
                        DungeonManager.Instance.PlaySound(SoundList.Battle);
                        // change the character to show a spreading explosion
                        fireball.ImageCharacter = "*";
                        DungeonManager.Instance.DungeonVisualizer.Flash(fireball, 10, 100);
                        fireball.ImageCharacter = "o";
                        fireball.Color = ConsoleColor.Magenta;
                        fireball.Active = false;
                    }
                    if (fireball.range == 0) fireball.Active = false;
                    DungeonManager.Instance.ForceRedraw();
                }
            }

            // Deactivation is repeated here because the loop can also end on a blocked position,
            // then a dungeon redraw is requested.
            DungeonManager.Instance.PropManager.Fireball.Active = false;
            DungeonManager.Instance.Redraw = true;
        }

        /// <summary>
        /// Handler for the player's WeaponChanged event, subscribed in StartGame.
        /// </summary>
        private void resetOldUses(object sender, EventArgs e)
        {
            olduses = -1;
        }

        #endregion

        #region Setters

        /// <summary>
        /// Only stores the seed; InitializeManagers receives a seed from its caller and passes it
        /// to DungeonManager.
        /// </summary>
        public void SetSeed(int seed = -1)
        {
            this.seed = seed;
        }

        #endregion

        #region Defaults

        /// <summary>
        /// Several actions are passed a second key, such as arrows and numpad keys for movement, F
        /// and Z for Shoot, P and D for Drop, and Q and Escape for Quit.
        /// </summary>
        public void SetDefaultKeys()
        {
            ActionManager am = DungeonManager.Instance.ActionManager;
            am.SetButtons(Actions.North, ConsoleKey.UpArrow);
            am.SetButtons(Actions.South, ConsoleKey.DownArrow);
            am.SetButtons(Actions.East, ConsoleKey.RightArrow);
            am.SetButtons(Actions.West, ConsoleKey.LeftArrow);
            am.SetButtons(Actions.North, ConsoleKey.NumPad8);
            am.SetButtons(Actions.South, ConsoleKey.NumPad5);
            am.SetButtons(Actions.East, ConsoleKey.NumPad6);
            am.SetButtons(Actions.West, ConsoleKey.NumPad4);
            am.SetButtons(Actions.Jump, ConsoleKey.J);
            am.SetButtons(Actions.Shoot, ConsoleKey.F);
            am.SetButtons(Actions.Shoot, ConsoleKey.Z);
            am.SetButtons(Actions.Pick, ConsoleKey.G);
            am.SetButtons(Actions.Drop, ConsoleKey.P);
            am.SetButtons(Actions.Drop, ConsoleKey.D);
            am.SetButtons(Actions.Build, ConsoleKey.B);
            am.SetButtons(Actions.Trap, ConsoleKey.T);
            am.SetButtons(Actions.Open, ConsoleKey.O);
            am.SetButtons(Actions.Look, ConsoleKey.L);
            am.SetButtons(Actions.Wait, ConsoleKey.OemPeriod);
            am.SetButtons(Actions.Quit, ConsoleKey.Q);
            am.SetButtons(Actions.Quit, ConsoleKey.Escape);
            am.SetButtons(Actions.Help, ConsoleKey.F1);
            am.SetButtons(Actions.FollowToggle, ConsoleKey.F2);
            am.SetButtons(Actions.SoundToggle, ConsoleKey.F3);
            am.SetButtons(Actions.ChangeAnimationSpeed, ConsoleKey.F4);
            am.SetButtons(Actions.ToggleGodMode, ConsoleKey.F9);
        }
        #endregion
    }
}
