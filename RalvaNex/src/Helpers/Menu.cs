/*
 * A keyboard-driven list of MenuItems drawn into a Panel. DrawMenu writes each item as a numbered
 * line with the selected one highlighted. HandleInput polls keys at most once per delay window,
 * moves Selected with the arrows, runs the selected item on Enter and jumps straight to an item on
 * a digit key. It returns whether anything happened so the owner can redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Enums;

namespace RalvaNex.Helpers
{
    public class Menu
    {
        private List<MenuItem> MenuItems = new List<MenuItem>();

        public int Selected { get; private set; }
        /// <summary>
        /// Length of the longest item text, recomputed by ArrangeMenuItems on every Add.
        /// </summary>
        private int longest;
        
        private Panel panel;

        // Input handling
        private long lastCall;
        /// <summary>
        /// Minimum number of milliseconds between two polls of the input manager in HandleInput.
        /// </summary>
        private long delay = 16;

        public Menu(Panel panel)
        {
            this.panel = panel;
        }

        public void Add(MenuItem menuItem)
        {
            MenuItems.Add(menuItem);
            ArrangeMenuItems();
        }

        /// <summary>
        /// Empties the list but leaves Selected and longest as they were.
        /// </summary>
        public void Clear()
        {
            MenuItems.Clear();
        }

        public void ArrangeMenuItems()
        {
            longest = 0;
            foreach (var item in MenuItems)
            {
                if (item.Text.Length > longest)
                {
                    longest = item.Text.Length;
                }
            }
        }

        public void DrawMenu()
        {
            int number = 1;
            ConsoleColor color;
            StringBuilder builder = new StringBuilder();

            foreach (MenuItem item in MenuItems)
            {
                // Items are numbered from 1 but Selected is 0-based, so item n is cyan when
                // Selected is n-1, and it is written on panel line n-1.
                color = (number-1 == Selected) ? ConsoleColor.Cyan : ConsoleColor.White;
                builder.Clear();

                builder.Append(number + ". ");
                builder.Append(item.Text);
                panel.Write(builder.ToString(), number - 1, color);

                number++;
            }

            builder.Append("Current Selection: " + (Selected+1));
        }

        public bool HandleInput()
        {
            bool run = false;

            //Check all possible Inputs
            if (ApplicationManager.Instance.Time.ElapsedMilliseconds > lastCall + delay)
            {
                lastCall = ApplicationManager.Instance.Time.ElapsedMilliseconds;
                ApplicationManager.Instance.InputManager.ReadKeys();
                if (ApplicationManager.Instance.InputManager.KeyPush(ConsoleKey.UpArrow))
                {
                    WrapSelected(-1);
                    run = true;
                }
                else if (ApplicationManager.Instance.InputManager.KeyPush(ConsoleKey.DownArrow))
                {
                    WrapSelected(1);
                    run = true;
                }
                else if (ApplicationManager.Instance.InputManager.KeyPush(ConsoleKey.Enter))
                {
                    // Runs the item under the cursor without changing Selected.
                    MenuItems[Selected].Select();
                    run = true;
                }
                else if (ApplicationManager.Instance.InputManager.KeyPush(ConsoleKey.Escape))
                {
                    run = true;
                }

                //Select Menu Item through number inputs
                switch (ApplicationManager.Instance.InputManager.currentKey.Key)
                {
                    case ConsoleKey.D1:
                    case ConsoleKey.NumPad1:
                        this.SelectMenuItem(1);
                        run = true;
                        break;
                    case ConsoleKey.D2:
                    case ConsoleKey.NumPad2:
                        this.SelectMenuItem(2);
                        run = true;
                        break;
                    case ConsoleKey.D3:
                    case ConsoleKey.NumPad3:
                        this.SelectMenuItem(3);
                        run = true;
                        break;
                    case ConsoleKey.D4:
                    case ConsoleKey.NumPad4:
                        this.SelectMenuItem(4);
                        run = true;
                        break;
                    case ConsoleKey.D5:
                    case ConsoleKey.NumPad5:
                        this.SelectMenuItem(5);
                        run = true;
                        break;
                    case ConsoleKey.D6:
                    case ConsoleKey.NumPad6:
                        this.SelectMenuItem(6);
                        run = true;
                        break;
                    case ConsoleKey.D7:
                    case ConsoleKey.NumPad7:
                        this.SelectMenuItem(7);
                        run = true;
                        break;
                    case ConsoleKey.D8:
                    case ConsoleKey.NumPad8:
                        this.SelectMenuItem(8);
                        run = true;
                        break;
                    case ConsoleKey.D9:
                    case ConsoleKey.NumPad9:
                        this.SelectMenuItem(9);
                        run = true;
                        break;
                    case ConsoleKey.D0:
                    case ConsoleKey.NumPad0:
                        this.SelectMenuItem(10);
                        run = true;
                        break;
                    // Escape selects and runs the last item in the list.
                    case ConsoleKey.Escape:
                        this.SelectMenuItem(this.MenuItems.Count);
                        break;
                }
            }

            return run;
        }

        public void SelectMenuItem(int index)
        {
            // Takes a 1-based number: on a menu of 4 items, 3 sets Selected to 2 and runs that
            // item, while 0 or 5 does nothing.
            if (index > 0 && index <= MenuItems.Count)
            {
                Selected = index - 1;
                MenuItems[index - 1].Select();
            }
        }

        public void WrapSelected(int change)
        {
            // Wraps at both ends: with 3 items, Selected 2 plus 1 becomes 0, and Selected 0 minus
            // 1 becomes 2.
            Selected += change;
            if (Selected >= MenuItems.Count)
            {
                Selected = 0;
            }
            else if (Selected < 0)
            {
                Selected = MenuItems.Count - 1;
            }
        }
    }
}
