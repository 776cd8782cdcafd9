/*
 * Runs the main menu: a single menu panel inset from the screen edges holds the menu, and Show
 * redraws the menu whenever it reports handled input, looping until a handler clears active.
 * Starting a game or entering a seed pushes the next screen onto the application's screen stack
 * and ends this loop. The language and text screens are shown inline instead, so the loop resumes
 * afterwards.
 */
namespace RalvaNex.Screens
{
	#region Namespaces

	using System;
	using System.Drawing;

	using RalvaNex.Entities.Props;
	using RalvaNex.Managers;
	using RalvaNex.Helpers;
	using RalvaNex.Helpers.Actions;
	using RalvaNex.Helpers.Visualizer;
	using RalvaNex.Properties;

	#endregion

	public class BaseMenuScreen : Screen
	{
		#region Fields

		private Menu menu;

		#endregion

		public BaseMenuScreen()
		{
			PanelList.Add(new MenuPanel(new Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+",
				ConsoleColor.White));
			// The menu is taken from the panel just added at index 0, so the panel must be added
			// before this line.
			menu = ((MenuPanel)this.PanelList[0]).Menu;
			menu.Add(new MenuItem(Strings.StartGame, SelectNewGame));
			menu.Add(new MenuItem(Strings.EnterSeed, SelectSeed));
			menu.Add(new MenuItem(Strings.SelectLanguage, SelectLanguage));
			menu.Add(new MenuItem("Backup and reset custom content", SelectBackupCustomContent));
			menu.Add(new MenuItem(Strings.Exit, SelectExit));
		}

		#region Methods

		public override void Show()
		{
			Draw();

			while (active)
			{
				if (menu.HandleInput())
				{
					menu.DrawMenu();
				}
			}
		}

		protected void Draw()
		{
			Clear();

			PanelList[0].Draw();
			menu.DrawMenu();
		}

		private void SelectNewGame(object sender, EventArgs e)
		{
			SessionVars.SetSeed();
			ApplicationManager.Instance.ScreenStack.Push(new DungeonScreen());
			active = false;
		}

		private void SelectSeed(object sender, EventArgs e)
		{
			ApplicationManager.Instance.ScreenStack.Push(new SeedScreen());
			active = false;
		}

		private void SelectLanguage(object sender, EventArgs e)
		{
			// Shown directly, not pushed, so this menu stays active; its panel and menu are
			// redrawn afterwards.
			LanguageScreen languageScreen = new LanguageScreen();
			languageScreen.Show();
			Draw();
		}

		private static void SelectBackupCustomContent(object sender, EventArgs e)
		{
			// The content folder is backed up before it is prepared again, then a confirmation
			// text screen is shown inline.
			Language.BackupContentFolder();
			Language.PrepareContentFolder();

			TextScreen t = new TextScreen("Done!");
			t.Show();
		}

		private static void SelectExit(object sender, EventArgs e)
		{
			ApplicationManager.Instance.Exit();
		}

		#endregion
	}
}
