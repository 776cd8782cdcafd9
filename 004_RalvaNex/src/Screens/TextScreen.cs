using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;
using System.Drawing;
using System;
using RalvaNex.Enums;

namespace RalvaNex.Screens
{
    /// <summary>
    /// The text screen.
    /// </summary>
    internal class TextScreen : Screen
    {
        /// <summary>
        /// The text.
        /// </summary>
        private string text;

        /// <summary>
        /// The main panel.
        /// </summary>
        private Panel mainPanel;

        /// <summary>
        /// Initializes a new instance of the TextScreen class.
        /// </summary>
        public TextScreen(string text)
        {
            this.PanelList.Add(new Panel(
                new Point(4, 3), 
                Visualizer.GetScreenWidth() - 9, 
                Visualizer.GetScreenHeight() - 6, 
                "+", 
                ConsoleColor.White));

            // mainPanel is the same object as PanelList[0], so Clear also resets it.
            this.mainPanel = this.PanelList[0];

            this.text = text;
        }
        
        /// <summary>
        /// The show.
        /// </summary>
        public override void Show()
        {
            Clear();

            this.mainPanel.Write(this.text, 0, ConsoleColor.White, TextAlignment.Multi, StringSplitOptions.None);
            this.mainPanel.Draw();
            // The sound starts before the wait, so it is heard when the text appears. WaitKey
            // returns on any key.
            GameManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            WaitKey();
        }
    }
}
