/*
 * Runs one game session in the console: Show resets state and calls StartGame, which builds the
 * rule set, panels and key bindings, then loops reading input, letting the rule set act on it,
 * running logic and redrawing until the game ends or the player confirms quitting. On a normal end
 * it raises EndGame, stores a temporary high-score record and queues the result, high-score and
 * pause screens; Exit is raised either way. Panels are reached by indexing PanelList with
 * GamePanels values, so SetupPanels' list order must match that enum. The HUD rewrites the weapon
 * line only when its remaining uses change, tracked in olduses.
 */
using System;
using System.Text;
using RalvaNex.Managers;
using RalvaNex.Helpers;
using RalvaNex.Entities;
using RalvaNex.Properties;
using RalvaNex.Enums;
using RalvaNex.RuleSets;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Entities.Creatures;
using RalvaNex.Entities.Props;
using RalvaNex.Helpers.Actions;
using Panel = RalvaNex.Helpers.Visualizer.Panel;
using System.Drawing;
using System.Reflection;


namespace RalvaNex.Screens
{


    public class GameScreen : Screen
    {
        #region Fields

        private Player player;
        private RuleSet ruleSet;
        /// <summary>
        /// Copied from CreatureManager.processMonsters in Setup; SelectCancel sets it to false.
        /// </summary>
        private bool processMonsters;
        /// <summary>
        /// Set by ShowQuitScreen on a confirmed quit; MainGameLoop returns on it before the next
        /// logic step, and StartGame then skips the score record and result screens.
        /// </summary>
        private bool ExitGame;
        /// <summary>
        /// With delay and lastCall gating MainGameLoop, starting from lastCall 0 and delay 16 the
        /// loop is entered only once the application timer has passed 16 ms.
        /// </summary>
        private long delay = 16;
        private long lastCall;
        /// <summary>
        /// Keeps DoBuildMenu's input loop running; each menu item handler sets it to false.
        /// </summary>
        private bool ShowBuildMenu;
        /// <summary>
        /// Weapon uses last written by DisplayHUD; setting it to -1 makes the next call rewrite the
        /// weapon line whenever the current uses differ from -1.
        /// </summary>
        private int olduses;
        /// <summary>
        /// True once the weapon line has been blanked for an empty slot, so ClearLine runs once per
        /// unequip instead of every frame.
        /// </summary>
        private bool clear;
        #endregion

        #region Events
        /// <summary>
        /// Delegate for referencing methods to call when exiting from the game.
        /// </summary>
        public event EventHandler Exit;
        /// <summary>
        /// Delegate for referencing methods to call when the game ends.
        /// </summary>
        public event EventHandler EndGame;
        #endregion

        /// <summary>
        /// No-op handlers let Exit and EndGame be invoked without a null check even when nobody
        /// subscribed.
        /// </summary>
        public GameScreen()
        {
            Exit += (_, __) => { };
            EndGame += (_, __) => { };
        }

        public override void Show()
        {
            active = true;
            ExitGame = false;
            Clear();
            // Makes the first DoDraw draw every panel border.
            drawPanels = true;
            
            base.Show();
            // Blocks until the game ends or the player quits.
            StartGame();
        }

        protected virtual void StartGame()
        {
                Setup();
                MainGameLoop();

                // A confirmed quit skips EndGame, the score record and the result screens.
                if (!ExitGame)
                {
                    EndGame(this, EventArgs.Empty);
                    SaveTempHighScore();
                    ShowVictoryScreen();
                }

                // Raised after both a normal end and a quit.
                Exit(this, EventArgs.Empty);
        }

        private void SaveTempHighScore()
        {
            // Clearing first means each Add below starts from an empty record on every finished
            // game.
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Clear();
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("ID", HighScoreHelper.GetUniqueID(ApplicationManager.Instance.Profile.HighScores));
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("Name", ApplicationManager.Instance.Profile.Name);
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("Score", player.Stats.StatList["Score"].ToString());
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("Ruleset", "Vanilla");
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("Version", "v" + Assembly.GetEntryAssembly().GetName().Version);
            ApplicationManager.Instance.Profile.Session.tempScore.Data.Add("Seed", ApplicationManager.Instance.Profile.Session.TempSeed.ToString());

        }

        private void Setup()
        {
            // Registers this screen with GameManager before the rule set is created and
            // initialized.
            GameManager.Instance.GameScreen = this;

            // Every value of the RuleSet setting, including unknown ones, yields a VanillaRuleSet.
            switch (Properties.Settings.Default.RuleSet)
            {
                case "Vanilla":
                    ruleSet = new VanillaRuleSet();
                    break;
                default:
                    ruleSet = new VanillaRuleSet();
                    break;
            }
            ruleSet.Initialize();

            player = GameManager.Instance.CreatureManager.Player;
            processMonsters = GameManager.Instance.CreatureManager.processMonsters;

            // SetupPanels also subscribes to the player's WeaponChanged, so it runs after the
            // player is read.
            SetupPanels();
            SetDefaultKeys();

            // The welcome text is shown before the first full dungeon draw.
            ShowWelcomeScreen();
            InitialDraw();
        }

        private void MainGameLoop()
        {
            // The timer check happens once, on entry; inside, the loop repeats until GameManager
            // reports the game inactive.
            if (ApplicationManager.Instance.Time.ElapsedMilliseconds > lastCall+delay)
            {
                lastCall = ApplicationManager.Instance.Time.ElapsedMilliseconds;
                while (GameManager.Instance.IsGameActive)
                {
                    GetInput();
                    ruleSet.ProcessInput();
                    // Checked between input and logic so a confirmed quit leaves before another
                    // logic step or draw.
                    if (ExitGame) return;
                    ruleSet.DoLogic();
                    DoDraw();
                }
            }
        }

        /// <summary>
        /// Reads keys; this screen calls it before each round of IsActionPushed checks.
        /// </summary>
        public void GetInput()
        {
            ApplicationManager.Instance.InputManager.ReadKeys();
        }
        
        /// <summary>
        /// Panel borders are drawn only while drawPanels is set (by Show or ReDraw); the HUD and
        /// dungeon are drawn on every pass.
        /// </summary>
        private void DoDraw()
        {
            if (drawPanels)
            {
                foreach (Panel panel in PanelList)
                    panel.Draw();

                drawPanels = false;
            }
            
            DisplayHUD();

            GameManager.Instance.DrawDungeon();
        }

        /// <summary>
        /// Replaces the screen loader queue with the result text (Victory if PlayerHasWon, else
        /// GameOver), then high scores, then a pause screen; PlayerHasWon must hold a value, as
        /// reading Value on an empty nullable throws.
        /// </summary>
        private void ShowVictoryScreen()
        {
            ApplicationManager.Instance.ScreenLoader.Clear();
            ApplicationManager.Instance.ScreenLoader.Add(GameManager.Instance.PlayerHasWon.Value ? new TextScreen(GameManager.Instance.Texts["Victory"]) : new TextScreen(GameManager.Instance.Texts["GameOver"]));
            ApplicationManager.Instance.ScreenLoader.Add(new HighScoreScreen());
            ApplicationManager.Instance.ScreenLoader.Add(new PauseScreen());
            ApplicationManager.Instance.LoadFromScreenLoader();
        }

        private void ShowWelcomeScreen()
        {
            TextScreen welcome = new TextScreen(GameManager.Instance.Texts["Welcome"]);
            welcome.Show();
        }

        /// <summary>
        /// The help text covers the view, so the whole dungeon level is visualized again
        /// afterwards.
        /// </summary>
        public void ShowHelpScreen()
        {
            TextScreen help = new TextScreen(GameManager.Instance.Texts["Help"]);
            help.Show();
            GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
        }

        /// <summary>
        /// Yes sets ExitGame for MainGameLoop to act on; No redraws the dungeon that the dialog
        /// covered.
        /// </summary>
        public void ShowQuitScreen()
        {
            PauseScreen quit = new PauseScreen();
            if (quit.ShowYesNo())
                ExitGame = true;
            else
                GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
        }

        /// <summary>
        /// Blocks in HandleInput until a menu item's handler clears ShowBuildMenu, then blanks the
        /// menu panel; the cast holds because SetupPanels puts a MenuPanel at the Menu index.
        /// </summary>
        public void DoBuildMenu()
        {
            ShowBuildMenu = true;
            MenuPanel bPanel = (MenuPanel)PanelList[(int)GamePanels.Menu];
            Menu buildMenu = bPanel.Menu;

            // Cleared and refilled on every call so items do not pile up across builds.
            buildMenu.Clear();
            SetupMenu(buildMenu);

            bPanel.DrawMenu();

            while (ShowBuildMenu)
                bPanel.HandleInput();

            PanelList[(int)GamePanels.Menu].Clear(true);
        }

        private void SetupMenu(Menu menu)
        {
            menu.Add(new MenuItem("Wall", SelectWall));
            menu.Add(new MenuItem("Door", SelectDoor));
            menu.Add(new MenuItem("Remove", SelectRemove));
            menu.Add(new MenuItem("Cancel", SelectCancel));

        }

        private void SelectWall(object sender, EventArgs e)
        {
            // The wall Tile takes the player's position and the dungeon's "Wall" tile data.
            ActionHelper.Build(new Tile(player.Position, GameManager.Instance.Dungeon.Data.Tiles["Wall"]));
            ShowBuildMenu = false;
        }

        private void SelectDoor(object sender, EventArgs e)
        {
            ActionHelper.Build(new Door(new Point(0, 0)));
            ShowBuildMenu = false;
        }

        private void SelectRemove(object sender, EventArgs e)
        {
            ActionHelper.Remove();
            ShowBuildMenu = false;
        }

        private void SelectCancel(object sender, EventArgs e)
        {
            ShowBuildMenu = false;
            // Besides closing the menu, the chained assignment sets both the player's hasMoved
            // flag and processMonsters to false.
            processMonsters = player.Flags["hasMoved"] = false;
        }

        private void InitialDraw()
        {
            // Full visualization plus a forced redraw make the first frame show the whole level
            // before the title is written.
            GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
            GameManager.Instance.ForceRedraw();

            DrawTitle();
        }

        public void DrawTitle()
        {
            this.PanelList[(int)GamePanels.Title].Clear(true);
            this.PanelList[(int)GamePanels.Title].Write(GameManager.Instance.DungeonLevel.ToString(), 0, ConsoleColor.White, TextAlignment.Center);
        }

        public void ReDraw()
        {
            // Borders are flagged for redraw, then DoDraw runs at once instead of waiting for the
            // loop.
            drawPanels = true;
            // The screen was wiped, so the weapon line is written again too.
            olduses = -1;
            DrawTitle();
            DoDraw();
        }

        private void DisplayHUD()
        {
            int firstColumn = 20;
            int secondColumn = 10;

            if (GameManager.Instance.CreatureManager.Player.WeaponSlot != null)
            {
                clear = false;
                Weapon w = GameManager.Instance.CreatureManager.Player.WeaponSlot;
                
                // A weapon with 3 uses shows its name, a colon and "***"; once uses drop to 2 this
                // branch runs again and writes "**".
                if (w.UsesRemaining != olduses)
                {
                    StringBuilder sName = new StringBuilder(w.Name + ":");
                    string sUses = "";
                    for (int i = 0; i < w.UsesRemaining; i++)
                    {
                        sUses += "*";
                    }
                    string[] hudData = new[] { sName.ToString(), sUses };
                    string hudRow = Visualizer.PrepareRow(hudData, new[] { firstColumn, secondColumn });
                    this.PanelList[(int)GamePanels.Stats].Clear(true);
                    this.PanelList[(int)GamePanels.Stats].Write(hudRow, 
                        0, 
                        ConsoleColor.White, 
                        TextAlignment.Center);
                }
                olduses = w.UsesRemaining;
            }
            else if (!clear)
            {
                PanelList[(int)GamePanels.Stats].ClearLine(0);
                clear = true;
            }
            // The remaining stat lines are written on every call, whether or not their values
            // changed.
            this.PanelList[(int)GamePanels.Stats].Write((Strings.StatsMonstersKilled + ":").PadRight(firstColumn) + player.Stats.StatList["MonstersKilled"].ToString().PadRight(secondColumn), 
                1, 
                ConsoleColor.White, 
                TextAlignment.Center);

            this.PanelList[(int)GamePanels.Stats].Write((Strings.StatsStepsTaken + ": ").PadRight(firstColumn) + player.Stats.StatList["StepsTaken"].ToString().PadRight(secondColumn), 
                2, 
                ConsoleColor.White, 
                TextAlignment.Center);

            this.PanelList[(int)GamePanels.Stats].Write((Strings.StatsWeaponsGrabbed + ": ").PadRight(firstColumn) + player.Stats.StatList["WeaponsGrabbed"].ToString().PadRight(secondColumn),
                3,
                ConsoleColor.White,
                TextAlignment.Center);

            this.PanelList[(int)GamePanels.Stats].Write((Strings.HUDScore + ": ").PadRight(firstColumn) + player.Stats.StatList["Score"].ToString().PadRight(secondColumn),
                6,
                ConsoleColor.White,
                TextAlignment.Center);

        }

        public void ShowMessage(string message, bool wait = true)
        {
            this.PanelList[(int)GamePanels.Message].Write(message, 0, ConsoleColor.White, TextAlignment.Center);
            if (wait)
            {
                WaitKey();
                this.PanelList[(int)GamePanels.Message].Clear(true);
            }
        }

        /// <summary>
        /// Prompts and polls until a direction key is pressed; Quit or Wait cancels and returns
        /// Direction.Wait, so callers read Wait as no direction. The prompt is cleared on both
        /// paths.
        /// </summary>
        public Direction GetDirectionFromUser()
        {
            bool needDirection = true;
            ActionManager actions = GameManager.Instance.ActionManager;
            this.PanelList[(int)GamePanels.Message].Write(Strings.ChooseDirection, 0, ConsoleColor.White, TextAlignment.Center);
            Direction dir = Direction.Wait;

            while (needDirection)
            {
                GetInput();
                dir = GetDirection();
                if (dir != Direction.Wait)
                {
                    needDirection = false;
                }
                else if (actions.IsActionPushed(Actions.Quit) || actions.IsActionPushed(Actions.Wait))
                {
                    PanelList[(int)GamePanels.Message].Clear(true);
                    return Direction.Wait;
                }
            }
            PanelList[(int)GamePanels.Message].Clear(true);
            return dir;
        }

        /// <summary>
        /// Only N, S, E and W come out; with several keys pushed the first match wins, so North and
        /// East together give N.
        /// </summary>
        private static Direction GetDirection()
        {
            Direction dir;
            ActionManager actions = GameManager.Instance.ActionManager;
            if (actions.IsActionPushed(Actions.North))
                dir = Direction.N;
            else if (actions.IsActionPushed(Actions.South))
                dir = Direction.S;
            else if (actions.IsActionPushed(Actions.East))
                dir = Direction.E;
            else if (actions.IsActionPushed(Actions.West))
                dir = Direction.W;
            else
                dir = Direction.Wait;
            return dir;
        }

        /// <summary>
        /// WeaponChanged handler: forces DisplayHUD to rewrite the weapon line even if the new
        /// weapon has the same uses count as the old one.
        /// </summary>
        private void resetOldUses(object sender, EventArgs e)
        {
            olduses = -1;
        }

        private void SetupPanels()
        {
            // Entries must follow GamePanels order: Title across the top, Message at row 27, the
            // MenuPanel at x 1 and Stats at x 60, both at row 5 and the dungeon height plus 2
            // tall.
            PanelList = new System.Collections.Generic.List<Panel>
                                {
                                    new Panel(new Point(1, 1), Visualizer.GetScreenWidth() - 2, 5, "+", ConsoleColor.White),
                                    new Panel(new Point(1, 27), Visualizer.GetScreenWidth() - 2, 20, "+", ConsoleColor.White),
                                    new MenuPanel(new Point(1, 5), 38, Constants.DungeonHeight+2, "+", ConsoleColor.White),
                                    new Panel(new Point(60, 5),34, Constants.DungeonHeight+2, "+", ConsoleColor.White)
                                };
            // Lets a weapon swap reset olduses.
            GameManager.Instance.CreatureManager.Player.WeaponChanged += resetOldUses;
        }

        #region Key Set

        /// <summary>
        /// Some actions get SetButtons calls with two keys, such as North with UpArrow and NumPad8,
        /// Shoot with F and Z, Drop with P and D, Quit with Q and Escape.
        /// </summary>
        public void SetDefaultKeys()
        {
            ActionManager am = GameManager.Instance.ActionManager;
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

        /// <summary>
        /// Clears the Message panel, including messages left up by ShowMessage with wait false.
        /// </summary>
        public void ClearMessages()
        {
            PanelList[(int)GamePanels.Message].Clear(true);
        }
    }
}
