/*
 * Offers rule set choices in a menu loop built the same way as the options screen: Show runs
 * HandleInput until a handler clears showMenu. Both items end the loop through ReturnToOptions,
 * and only Vanilla also stores and saves the RuleSet setting.
 */
using System;
using RalvaNex.Managers;
using RalvaNex.Enums;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;

namespace RalvaNex.Screens
{
    class RuleSetScreen : Screen
    {
        MenuPanel MainPanel;
        bool quit = false;
        Menu menu;
        /// <summary>
        /// Not reset after a choice, so the loop of one instance runs only once.
        /// </summary>
        bool showMenu = true;

        public RuleSetScreen()
        {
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

            while (showMenu)
            {
                MainPanel.HandleInput();
            }
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }
        void SetupMenu(Menu menu)
        {
            menu.Add(new MenuItem("Vanilla", new EventHandler(SelectVanilla)));
            menu.Add(new MenuItem("Exit", new EventHandler(SelectExit)));
        }

        void SelectVanilla(object sender, EventArgs e)
        {
            Settings.Default.RuleSet = "Vanilla";
            Settings.Default.Save();
            ReturnToOptions();
        }

        void SelectExit(object sender, EventArgs e)
        {
            ReturnToOptions();
        }

        /// <summary>
        /// A fresh OptionsScreen is pushed because the one that opened this screen has already
        /// ended its own loop.
        /// </summary>
        void ReturnToOptions()
        {
            quit = true;
            showMenu = false;
            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen());
        }
    }
}
