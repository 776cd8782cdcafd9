/*
 * Shows the main menu: a bordered panel inset from the console edges, with a Menu of five items
 * attached to it. Show draws once, then polls input until a selection clears active. Every handler
 * except exit pushes the next screen onto the ApplicationManager screen stack before ending the
 * loop.
 */
using System;
using System.Drawing;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;

namespace RalvaNex.Screens
{
    class MenuScreen : Screen
    {
        private readonly Menu menu;
		
		public MenuScreen()
		        {
		            var pos = new Point(4, 3);
		            // The panel is inset 4 columns and 3 rows from the top-left corner, with a
		            // margin left on the right and bottom; an 80x25 console gives a 71x19 panel at
		            // (4,3).
		            var size = new Point(Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6);
		            PanelList.Add(new Panel(pos, size.X, size.Y, "+", ConsoleColor.White));
		
		            // The menu draws inside the single panel added just above, so it must be
		            // created after that panel is in PanelList.
		            menu = new Menu(PanelList[0]);
		
		            SetupMenu();
		        }

		        private void SetupMenu()
		        {
		            menu.Add(new MenuItem(Strings.StartGame, SelectNewGame));
		            menu.Add(new MenuItem(Strings.EnterSeed, SelectSeed));
		            menu.Add(new MenuItem("High scores", SelectViewHighScores));
		            menu.Add(new MenuItem("Options", SelectOptions));
		            menu.Add(new MenuItem(Strings.Exit, SelectExit));
		        }
		
		public override void Show()
		        {
		            Draw();
		            // The menu is redrawn only when HandleInput returns true, not on every pass of
		            // the loop.
		            while (active)
		            {
		                if (menu.HandleInput())
		                {
		                    menu.DrawMenu();
		                }
		            }
		        }

		        private void Draw()
		        {
		            Clear();
		            PanelList[0].Draw();
		            menu.DrawMenu();
		        }
		
		private void SelectNewGame(object sender, EventArgs e)
		        {
		            SeedHelper.SetSeed();
		
		            ApplicationManager.Instance.ScreenStack.Push(new GameScreen());
		            active = false;
		        }
		
		        private void SelectSeed(object sender, EventArgs e)
		        {
		            ApplicationManager.Instance.ScreenStack.Push(new SeedScreen());
		            active = false;
		        }
		
		        private void SelectViewHighScores(object sender, EventArgs e)
		        {
		            // A fresh MenuScreen is pushed first and HighScoreScreen last, so the high
		            // score screen sits above a new menu on the stack.
		            ApplicationManager.Instance.ScreenStack.Push(new MenuScreen());
		            ApplicationManager.Instance.ScreenStack.Push(new HighScoreScreen());
		            active = false;
		        }
		
		        private void SelectOptions(object sender, EventArgs e)
		        {
		            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen());
		            active = false;
		        }
		
		private void SelectExit(object sender, EventArgs e)
		        {
		            ApplicationManager.Instance.Exit();
		        }
    }
}
