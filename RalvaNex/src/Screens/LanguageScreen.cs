/*
 * Shows a menu of languages: picking one calls Language.NewLanguage with its culture name and ends
 * the input loop, while Exit ends the loop with no change. Show keeps reading menu input,
 * redrawing the menu whenever HandleInput reports a change, until a handler clears active, and
 * then pushes a fresh OptionsScreen onto the screen stack.
 */
namespace RalvaNex.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using RalvaNex.Helpers;
    using RalvaNex.Helpers.Visualizer;
    using RalvaNex.Managers;
    using RalvaNex.Properties;

    internal class LanguageScreen : Screen
    {
        #region Variables

        private Menu menu;

        private List<long> timing = new List<long>();

        #endregion Variables

        #region Functions

        #region Public

        public LanguageScreen()
            : base()
        {
            this.PanelList.Add(new MenuPanel(new Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
            this.menu = ((MenuPanel)this.PanelList[0]).Menu;

            // The labels are taken from Strings at construction, so they appear in the language
            // that is current when this screen is created.
            this.SetupMenu();
        }

        public override void Show()
        {
            this.Draw();

            while (this.active)
            {
                if (this.menu.HandleInput())
                {
                    this.menu.DrawMenu();
                }
            }
            // Every way out of the loop, Exit included, leads to a new OptionsScreen.
            ApplicationManager.Instance.ScreenStack.Push(new OptionsScreen()); 
        }

        private void Draw()
        {
            this.Clear();
            this.PanelList[0].Draw();
            this.menu.DrawMenu();
        }

        #endregion Public

        #region Private
        private void SetupMenu()
        {
            this.menu.Add(new MenuItem(Strings.English, this.SelectUS));
            this.menu.Add(new MenuItem(Strings.French + " - needs translation.", this.SelectFR));
            this.menu.Add(new MenuItem(Strings.Polish + " - thanks to zephyr", this.SelectPL));
            this.menu.Add(new MenuItem(Strings.Exit, this.SelectExit));
        }

        private void SelectUS(object sender, EventArgs e)
        {
            Language.NewLanguage("en-US");
            this.active = false;
        }

        private void SelectFR(object sender, EventArgs e)
        {
            Language.NewLanguage("fr-FR");
            this.active = false;
        }

        private void SelectPL(object sender, EventArgs e)
        {
            Language.NewLanguage("pl-PL");
            this.active = false;
        }

        private void SelectExit(object sender, EventArgs e)
        {
            this.active = false;
        }

        #endregion Private

        #endregion Functions
    }
}
