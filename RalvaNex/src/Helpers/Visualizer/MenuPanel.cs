/*
 * A panel that owns a Menu which writes into it; HandleInput redraws the menu only when
 * Menu.HandleInput reports that a key was handled.
 */
using System;
using System.Drawing;
using RalvaNex.Helpers;
using RalvaNex.Managers;

namespace RalvaNex.Helpers.Visualizer
{
    public class MenuPanel : Panel
    {
        public Menu Menu;

        public MenuPanel(Point position, int width, int height, string borderCharacter = "+", ConsoleColor borderColor = ConsoleColor.White)
            : base(position, width, height, borderCharacter, borderColor)
        {
            // The menu keeps this panel as its drawing surface.
            this.Menu = new Menu(this);
        }

        public void DrawMenu()
        {
            Menu.DrawMenu();
        }

        public void HandleInput()
        {
            if (Menu.HandleInput())
            {
                DrawMenu();
            }
        }
    }
}
