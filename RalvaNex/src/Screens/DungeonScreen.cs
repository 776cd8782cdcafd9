/*
 * Runs one game session on the dungeon screen. Show prepares the rule set and panels, shows the
 * welcome text and draws the level. It then loops, reading keys and letting the rule set process
 * input and logic, then drawing, until the game manager reports the game inactive or the player
 * confirms quitting. Four panels are used by index (0 title, 1 messages, 2 build menu, 3 HUD), so
 * other methods depend on the order set in SetupPanels. If the loop ends without a quit, a pause
 * screen and then a victory or game-over text are pushed. GetDirectionFromUser and DoBuildMenu
 * block in their own input loops.
 */
namespace RalvaNex.Screens
{
	#region Namespaces

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Text;

	using RalvaNex.Entities;
	using RalvaNex.Entities.Creatures;
	using RalvaNex.Entities.Props;
	using RalvaNex.Enums;
	using RalvaNex.Helpers;
	using RalvaNex.Helpers.Actions;
	using RalvaNex.Helpers.Dungeon;
	using RalvaNex.Helpers.Visualizer;
	using RalvaNex.Managers;
	using RalvaNex.Properties;
	using RalvaNex.RuleSets;

	#endregion

	public class DungeonScreen : Screen
	{
		#region Fields

		private Player player;

		private bool processMonsters;

		/// <summary>
		/// Milliseconds per frame at 60 frames per second: in integer division, 1000 / 60 is 16.
		/// </summary>
		private long delay = 1000 / 60;

		private long lastCall;

		private bool ShowBuildMenu;

		private RuleSet ruleSet;

		/// <summary>
		/// Uses last shown in the HUD. resetOldUses sets it to -1 on a weapon change, so the next
		/// DisplayHUD sees a difference and rewrites the weapon line.
		/// </summary>
		private int olduses;

		/// <summary>
		/// True once the HUD weapon line has been cleared while no weapon is equipped, so that
		/// clear happens only once.
		/// </summary>
		private bool clear;

		/// <summary>
		/// Set when the player confirms quitting. It ends the main loop and skips the end-of-game
		/// screens.
		/// </summary>
		private bool Exit;

		#endregion

		#region Constructors

		public DungeonScreen()
		{
		}

		#endregion

		#region Methods

		public override void Show()
		{
			active = true;
			Exit = false;
			Clear();
			drawPanels = true;
			// StartGame runs the whole session, so Show returns only after the game ends or the
			// player quits.
			base.Show();
			this.StartGame();
		}

		protected virtual void StartGame()
		{
			this.Setup();
			this.ShowWelcomeScreen();
			this.InitialDraw();
			this.MainGameLoop();
			if (!Exit)
			{
				this.ShowVictoryScreen();
			}
		}

		/// <summary>
		/// Prepares the screen for shows.
		/// </summary>
		private void Setup()
		{
			GameManager.Instance.DungeonScreen = this;
			ruleSet = new Vanilla();
			ruleSet.Initialize();
			player = GameManager.Instance.CreatureManager.Player;
			// The bool is copied once here, so later changes to the creature manager's flag are
			// not seen through this field.
			this.processMonsters = GameManager.Instance.CreatureManager.processMonsters;
			this.SetupPanels();
			SetDefaultKeys();
		}

		private void MainGameLoop()
		{
			// Checked once before the loop, not per frame. Because lastCall starts at 0, the check
			// passes once more than 16 ms have elapsed on the application clock.
			if (ApplicationManager.Instance.Time.ElapsedMilliseconds > this.lastCall + this.delay)
			{
				this.lastCall = ApplicationManager.Instance.Time.ElapsedMilliseconds;

				var gm = GameManager.Instance;
				while (gm.IsGameActive)
				{
					this.GetInput();
					ruleSet.ProcessInput();

					// Checked after input processing, so a quit confirmed during that step skips
					// the frame's logic and drawing.
					if (Exit)
					{
						return;
					}

					ruleSet.DoLogic();
					this.DoDraw();
				}
			}
		}

		public void GetInput()
		{
			ApplicationManager.Instance.InputManager.ReadKeys();
		}

		private void DoDraw()
		{
			// Panels are drawn only when drawPanels is set, by Show or ReDraw. The flag is then
			// cleared, so later frames redraw only the HUD and dungeon.
			if (drawPanels)
			{
				foreach (var p in PanelList)
				{
					p.Draw();
				}
				this.drawPanels = false;
			}

			this.DisplayHUD();
			GameManager.Instance.DrawDungeon();
		}

		private static void AddVictoryScreen()
		{
			// PlayerHasWon is read with .Value, so it must hold a value by the time the game loop
			// ends.
			ApplicationManager.Instance.ScreenStack.Push(GameManager.Instance.PlayerHasWon.Value
				? new TextScreen(GameManager.Instance.Texts["Victory"])
				: new TextScreen(GameManager.Instance.Texts["GameOver"]));
		}

		private void AddReplayScreen()
		{
			ApplicationManager.Instance.ScreenStack.Push(new PauseScreen());
		}

		private void ShowVictoryScreen()
		{
			// The pause screen is pushed first, so the result text pushed second sits on top of
			// the stack.
			this.AddReplayScreen();
			AddVictoryScreen();
		}

		private void ShowWelcomeScreen()
		{
			TextScreen t = new TextScreen(GameManager.Instance.Texts["Welcome"]);
			t.Show();
		}

		public void ShowHelpScreen()
		{
			TextScreen t = new TextScreen(GameManager.Instance.Texts["Help"]);
			t.Show();
			GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
		}

		public void ShowQuitScreen()
		{
			PauseScreen P = new PauseScreen();
			if (P.ShowYesNo())
			{
				this.Exit = true;
			}
			else
			{
				GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
			}
		}

		public void DoBuildMenu()
		{
			this.ShowBuildMenu = true;
			// Index 2 is the build menu panel from SetupPanels. Its menu is cleared and rebuilt on
			// each call.
			MenuPanel p = (MenuPanel)PanelList[2];
			Menu m = p.Menu;
			m.Clear();
			SetupMenu(m);
			p.DrawMenu();
			// Blocks until one of the Select handlers clears ShowBuildMenu, after which the panel
			// is cleared.
			while (this.ShowBuildMenu)
			{
				p.HandleInput();
			}
			PanelList[2].Clear(true);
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
			ActionHelper.Build(new Entities.Tile(player.Position, GameManager.Instance.Dungeon.Data.Tiles["Wall"]));
			this.ShowBuildMenu = false;
		}

		private void SelectDoor(object sender, EventArgs e)
		{
			ActionHelper.Build(new Door(new Point(0, 0)));
			this.ShowBuildMenu = false;
		}

		private void SelectRemove(object sender, EventArgs e)
		{
			ActionHelper.Remove();
			this.ShowBuildMenu = false;
		}

		private void SelectCancel(object sender, EventArgs e)
		{
			this.ShowBuildMenu = false;
			// This chained assignment sets both the player's hasMoved flag and processMonsters to
			// false.
			this.processMonsters = player.Flags["hasMoved"] = false;
		}

		private void InitialDraw()
		{
			GameManager.Instance.DungeonVisualizer.ForceFullVisualization(GameManager.Instance.DungeonLevel);
			GameManager.Instance.ForceRedraw();
			DrawTitle();
		}

		public void DrawTitle()
		{
			PanelList[0].Clear(true);
			PanelList[0].Write(GameManager.Instance.DungeonLevel.ToString(), 0, ConsoleColor.White);
		}

		public void ReDraw()
		{
			this.drawPanels = true;
			this.DrawTitle();
			this.DoDraw();
		}

		private void DisplayHUD()
		{
			if (GameManager.Instance.CreatureManager.Player.WeaponSlot != null)
			{
				this.clear = false;
				var weapon = GameManager.Instance.CreatureManager.Player.WeaponSlot;

				// The weapon line is rewritten only when the count changes. For example, 3 uses on
				// a weapon named Bow writes "Bow: ***".
				if (weapon.UsesRemaining != this.olduses)
				{
					StringBuilder sb = new StringBuilder(weapon.Name + ": ");
					for (int i = 0; i < weapon.UsesRemaining; i++)
					{
						sb.Append("*");
					}
					
					PanelList[3].Clear(true);
					PanelList[3].Write(sb.ToString(), 0, ConsoleColor.White);
				}

				this.olduses = weapon.UsesRemaining;
			}
			else if (this.clear == false)
			{
				PanelList[3].ClearLine(0);
				this.clear = true;
			}
			PanelList[3].Write(Strings.StatsMonstersKilled + ": " + player.Stats.StatList["MonstersKilled"], 1, ConsoleColor.White);
		}

		public void ShowMessage(string message, bool wait = true)
		{
			PanelList[1].Write(message, 0, ConsoleColor.White);
			// With wait, the message stays until a key is read and is then cleared. Without it,
			// the text stays until ClearMessages or another write.
			if (wait)
			{
				this.WaitKey();
				PanelList[1].Clear(true);
			}
		}

		public Direction GetDirectionFromUser()
		{
			var isWaiting = true;
			ActionManager am = GameManager.Instance.ActionManager;
			PanelList[1].Write(Strings.ChooseDirection, 0, ConsoleColor.White);
			Direction d = Direction.Wait;
			// Reads keys until a direction is pushed. Quit or Shoot cancels the choice and returns
			// Wait.
			while (isWaiting)
			{
				this.GetInput();
				d = DungeonScreen.GetDirection();
				if (d != Direction.Wait)
				{
					isWaiting = false;
				}
				else if (am.IsActionPushed(Actions.Quit) || am.IsActionPushed(Actions.Shoot))
				{
					PanelList[1].Clear(true);
					return Direction.Wait;
				}
			}
			PanelList[1].Clear(true);
			return d;
		}

		private static Direction GetDirection()
		{
			ActionManager am = GameManager.Instance.ActionManager;

			Direction d;
			// Actions are checked in the order North, South, East, West, so if several are pushed
			// the first in that order wins. If none is pushed, the result is Wait.
			if (am.IsActionPushed(Actions.North))
			{
				d = Direction.N;
			}
			else if (am.IsActionPushed(Actions.South))
			{
				d = Direction.S;
			}
			else if (am.IsActionPushed(Actions.East))
			{
				d = Direction.E;
			}
			else if (am.IsActionPushed(Actions.West))
			{
				d = Direction.W;
			}
			else
			{
				d = Direction.Wait;
			}
			return d;
		}

		private void resetOldUses(object sender, EventArgs e)
		{
			this.olduses = -1;
		}

		private void SetupPanels()
		{
			this.PanelList = new List<Panel>()
			{
				new Panel(new Point(1, 1), Visualizer.GetScreenWidth() - 2, 5, "+", ConsoleColor.White), // 0 Title
				new Panel(new Point(1, 27), Visualizer.GetScreenWidth() - 2, 20, "+", ConsoleColor.White), // 1 Other info
				new MenuPanel(new Point(1, 5), 38, Constants.DungeonHeight + 2, "+", ConsoleColor.White), // 2 Build menu
				new Panel(new Point(60, 5), 38, Constants.DungeonHeight + 2, "+", ConsoleColor.White) // 3 HUD
			};

			// When the player's weapon changes, resetOldUses forces the HUD weapon line to redraw.
			GameManager.Instance.CreatureManager.Player.WeaponChanged += resetOldUses;
		}

		/// <summary>
		/// Sets the controls for this screen.
		/// </summary>
		public void SetDefaultKeys()
		{
			var am = GameManager.Instance.ActionManager;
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

		public void ClearMessages()
		{
			PanelList[1].Clear(true);
		}

		#endregion
	}
}
