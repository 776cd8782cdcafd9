/*
 * Shows a pause menu in a MenuPanel of the same size and position as the main menu, and reuses
 * that panel's Menu. Show clears the screen, fills and draws the menu, then polls input until a
 * handler clears showMenu, and plays a pluck sound on the way out. The handlers record in quit
 * whether the current game should end, and ShowYesNo returns that flag to its caller.
 */
using System;
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;

namespace RalvaNex.Screens
{
    class PauseScreen : Screen
    {
        private MenuPanel MainPanel;
        private bool quit;
		private bool showMenu = true;

        private Menu menu;
        
		public PauseScreen()
		        {
		            var size = new Point(Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6);
		            PanelList.Add(new MenuPanel(new Point(4, 3), size.X, size.Y, "+", ConsoleColor.White));
		            MainPanel = (MenuPanel) PanelList[0];
		
		            menu = MainPanel.Menu;
		        }
		
		        /// <summary>
		        /// Resets quit before showing the menu. The result is true for every choice except
		        /// "Return to Game", which only forces a game redraw and leaves quit false.
		        /// </summary>
		        public bool ShowYesNo()
		        {
		            quit = false;
		            Show();
		            return quit;
		        }
		
		        public override void Show()
		        {
		            Clear();
		            SetupMenu(menu);
		            MainPanel.Draw();
		            MainPanel.DrawMenu();
		
		            while (showMenu)
		            {
		                MainPanel.HandleInput();
		            }
					ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
		        }

        private void SetupMenu(Menu menu)
        {
            // "Return to Game" is offered only while GameManager reports an active game.
            if (GameManager.Instance.IsGameActive)
            {
                menu.Add(new MenuItem("Return to Game", SelectReturn));
            }

            menu.Add(new MenuItem("Replay current game", SelectReplaySeed));
            menu.Add(new MenuItem("Play random game", SelectReplayNew));
            menu.Add(new MenuItem("Exit to menu", SelectExitToMenu));
            menu.Add(new MenuItem("Exit to desktop", SelectExitToDesktop));
        }

        private void SelectReturn(object sender, EventArgs e)
        {
            GameManager.Instance.ForceRedraw();
            showMenu = false;
        }

        private void SelectReplaySeed(object sender, EventArgs e)
        {
            quit = true;
            // Restores the seed saved in the session's TempSeed, so the new GameScreen replays the
            // current game rather than a fresh one.
            SeedHelper.SetSeed(ApplicationManager.Instance.Profile.Session.TempSeed);
			ApplicationManager.Instance.ScreenStack.Push(new GameScreen());
            showMenu = false;
        }

        private void SelectReplayNew(object sender, EventArgs e)
        {
            quit = true;
            SeedHelper.SetSeed();
            ApplicationManager.Instance.ScreenStack.Push(new GameScreen());
            showMenu = false;
        }

        private void SelectExitToMenu(object sender, EventArgs e)
        {
            quit = true;
            ApplicationManager.Instance.ScreenStack.Push(new MenuScreen());
            showMenu = false;
        }

        /// <summary>
        /// Pushes no screen. It only ends the loop with quit set to true, leaving the caller to act
        /// on the returned result.
        /// </summary>
        private void SelectExitToDesktop(object sender, EventArgs e)
        {
            quit = true;
            showMenu = false;
        }
    }
}
