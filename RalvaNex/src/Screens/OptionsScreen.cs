/*
 * Shows the options menu in a bordered panel and sends each choice either to another screen or to
 * an action that runs in place. Show fills the menu, draws it, then keeps passing input to the
 * panel until a handler clears showMenu. Handlers that leave push the next screen onto the
 * application's screen stack, and some push a fresh OptionsScreen first so that it lies beneath
 * the sub screen. The clear and backup actions show a short notice and leave the loop running.
 */
using System;
using System.Diagnostics;
using RalvaNex.Managers;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;

namespace RalvaNex.Screens
{
    class OptionsScreen : Screen
    {
        MenuPanel MainPanel;
        /// <summary>
        /// Set to true by every handler that ends the loop, and ShowYesNo returns it.
        /// </summary>
        bool quit = false;
        Menu menu;
        /// <summary>
        /// Never set back to true, so the menu loop of one instance runs only once; handlers that
        /// come back to options push a new instance instead of reusing this one.
        /// </summary>
        bool showMenu = true;

        public OptionsScreen()
        {
            // The panel starts at column 4, row 3 and spans the screen less 9 columns and 6 rows,
            // so an 80 by 25 console gives a 71 by 19 panel.
            PanelList.Add(new MenuPanel(new System.Drawing.Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
            this.MainPanel = (MenuPanel)PanelList[0];
            this.menu = MainPanel.Menu;
        }

        public bool ShowYesNo()
        {
            quit = false;
            Show();
            return quit;
        }
        public override void Show()
        {
            base.Clear();
            SetupMenu(menu);
            MainPanel.Draw();
            MainPanel.DrawMenu();

            // Keeps running until one of the handlers below sets showMenu to false.
            while (showMenu)
            {
                MainPanel.HandleInput();
            }
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }
        void SetupMenu(Menu menu)
        {
            menu.Add(new MenuItem("Edit profile", new EventHandler(SelectProfile)));
            menu.Add(new MenuItem("Select ruleSet", new EventHandler(SelectRuleSet)));
            menu.Add(new MenuItem(Properties.Strings.SelectLanguage, new EventHandler(SelectLanguage)));
            menu.Add(new MenuItem("View online scores", new EventHandler(SelectViewHighScores)));
            menu.Add(new MenuItem("Clear high scores", new EventHandler(SelectClearHighScores)));
            menu.Add(new MenuItem("Add Custom Monster", new EventHandler(SelectAddCustomMonster)));
            menu.Add(new MenuItem("Backup and reset custom content", new EventHandler(SelectBackupCustomContent)));
            menu.Add(new MenuItem("Exit", new EventHandler(SelectExit)));
        }

        void SelectProfile(object sender, EventArgs e)
        {
            // "-1" makes ProfileScreen ask for a new name instead of loading the stored profile.
            Settings.Default.Profile = "-1";
            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen());
            ApplicationManager.Instance.ScreenStack.Push(new ProfileScreen());
            quit = true;
            showMenu = false;
        }

        void SelectAddCustomMonster(object sender, EventArgs e)
        {
            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen());
            ApplicationManager.Instance.ScreenStack.Push(new CustomMonsterScreen());
            quit = true;
            showMenu = false;
        }

        void SelectRuleSet(object sender, EventArgs e)
        {
            ApplicationManager.Instance.ScreenStack.Push(new RuleSetScreen());
            quit = true;
            showMenu = false;
        }

        void SelectLanguage(object sender, EventArgs e)
        {
            ApplicationManager.Instance.ScreenStack.Push(new LanguageScreen());
            quit = true;
            showMenu = false;
        }

        void SelectViewHighScores(object sender, EventArgs e)
        {
            Process.Start("http://scores.example");
            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen());
            ApplicationManager.Instance.ScreenStack.Push(new HighScoreScreen());
            quit = true;
            showMenu = false;
        }

        void SelectBackupCustomContent(object sender, EventArgs e)
        {
            // The content folder is backed up before it is prepared again, and the menu loop keeps
            // running afterwards.
            Language.BackupContentFolder();
            Language.PrepareContentFolder();
            TextScreen textScreen = new TextScreen("Done!");
            textScreen.Show();
        }

        void SelectClearHighScores(object sender, EventArgs e)
        {
            // Like the backup action, this leaves quit and showMenu unchanged, so the menu stays
            // open once the notice is dismissed.
            ApplicationManager.Instance.Profile.ClearHighScores();
            TextScreen textScreen = new TextScreen("Done!");
            textScreen.Show();
        }

        void SelectExit(object sender, EventArgs e)
        {
            quit = true;
            showMenu = false;
            // Unlike the other handlers that leave, this pushes the main menu and no new options
            // screen.
            ApplicationManager.Instance.ScreenStack.Push(new MenuScreen());
        }
    }
}
