using System;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Properties;
using System.Drawing;
using System.Collections.Generic;

namespace RalvaNex.Screens
{
    /// <summary>
    /// The language screen.
    /// </summary>
    internal class LanguageScreen : Screen
    {
        /// <summary>
        /// The menu.
        /// </summary>
        private Menu menu = new Menu();

        /// <summary>
        /// The timing.
        /// </summary>
        private List<long> timing = new List<long>();

        /// <summary>
        /// Initializes a new instance of the LanguageScreen class.
        /// </summary>
        public LanguageScreen()
        {
            //Outter Border
            this.PanelList.Add(
                new Panel(
                    new Point(4, 3),
                    Visualizer.GetScreenWidth() - 9,
                    Visualizer.GetScreenHeight() - 6,
                    "+",
                    ConsoleColor.White));

            // The menu is filled here so the first Draw already shows every entry.
            this.SetupMenu();
        }

        /// <summary>
        /// The show.
        /// </summary>
        public override void Show()
        {
            this.Draw();

            // Every menu action clears active, so one choice ends the loop. active is never set
            // back to true, so calling Show again on this instance returns after drawing once.
            while (this.active)
            {
                // The menu is redrawn only when HandleInput reports a change.
                if (this.menu.HandleInput())
                    this.menu.DrawMenu(this.PanelList[0]);
            }
        }

        /// <summary>
        /// The draw.
        /// </summary>
        private void Draw()
        {
            Clear();

            PanelList[0].Draw();
            
            menu.DrawMenu(PanelList[0]);
        }

        /// <summary>
        /// The setup menu.
        /// </summary>
        private void SetupMenu()
        {
            // The order of the Add calls is the order of the entries on screen.
            this.menu.Add(new MenuItem(Strings.English, this.SelectUS));
            this.menu.Add(new MenuItem(Strings.French + " - needs translation.", this.SelectFR));
            this.menu.Add(new MenuItem(Strings.Polish + " - thanks to Zephyr", this.SelectPL));
            // Exit ends the loop and leaves the current culture unchanged.
            this.menu.Add(new MenuItem(Strings.Exit, this.SelectExit));
        }


        /// <summary>
        /// The select us.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectUS(object sender, EventArgs e)
        {
            // The culture name goes to Language.NewLanguage. The other selections differ only in
            // the name.
            Language.NewLanguage("en-US");
            this.active = false;
        }

        /// <summary>
        /// The select fr.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectFR(object sender, EventArgs e)
        {
            Language.NewLanguage("fr-FR");
            this.active = false;
        }

        /// <summary>
        /// The select pl.
        /// </summary>
        /// <param name="sender">
        /// Event sender object.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void SelectPL(object sender, EventArgs e)
        {
            Language.NewLanguage("pl-PL");
            this.active = false;
        }

        /// <summary>
        /// The select exit.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectExit(object sender, EventArgs e)
        {
            this.active = false;
        }
    }
}
