using System;
using RalvaNex.Helpers;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;
using System.Drawing;
namespace RalvaNex.Screens
{
    /// <summary>
    /// The menu screen.
    /// </summary>
    internal class MenuScreen : Screen
    {
        /// <summary>
        /// The menu.
        /// </summary>
        private readonly Menu menu;

        /// <summary>
        /// Initializes a new instance of the MenuScreen class.
        /// </summary>
        public MenuScreen()
        {
            this.menu = new Menu();

            //Outter Border
            this.PanelList.Add(
                new Panel(
                    new Point(4, 3), 
                    Visualizer.GetScreenWidth() - 9, 
                    Visualizer.GetScreenHeight() - 6, 
                    "+", 
                    ConsoleColor.White));

            this.SetupMenu();
        }

        /// <summary>
        /// The setup menu.
        /// </summary>
        private void SetupMenu()
        {
            this.menu.Add(new MenuItem(Strings.StartGame, this.SelectNewGame));
            this.menu.Add(new MenuItem(Strings.EnterSeed, this.SelectSeed));
            this.menu.Add(new MenuItem(Strings.SelectLanguage, this.SelectLanguage));
            this.menu.Add(new MenuItem(Strings.Exit, SelectExit));
        }

        /// <summary>
        /// The show.
        /// </summary>
        public override void Show()
        {
            this.Draw();

            while (this.active)
            {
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
        /// The select new game.
        /// </summary>
        /// <param name="sender">
        /// The sender object.
        /// </param>
        /// <param name="e">
        /// The event arguments.
        /// </param>
        private void SelectNewGame(object sender, EventArgs e)
        {
            // The new screen is pushed and the loop is ended, so Show returns and the screen on
            // top of the stack runs next.
            GameManager.Instance.ScreenStack.Push(new VanillaDungeonScreen(-1));
            this.active = false;
        }

        /// <summary>
        /// The select seed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectSeed(object sender, EventArgs e)
        {
            GameManager.Instance.ScreenStack.Push(new SeedScreen());
            this.active = false;
        }

        /// <summary>
        /// The select language.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectLanguage(object sender, EventArgs e)
        {
            // The language screen runs inside this handler. This menu stays active and resumes
            // after it.
            LanguageScreen setLanguageScreen = new LanguageScreen();
            setLanguageScreen.Show();

            // Only the console and the border are restored here, not the menu entries.
            Clear();

            PanelList[0].Draw();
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
        private static void SelectExit(object sender, EventArgs e)
        {
            // Unlike the other actions, this one leaves active true.
            GameManager.Instance.Exit();
        }
    }
}
