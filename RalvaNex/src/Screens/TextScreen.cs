/*
 * Shows a fixed message in a bordered panel and plays a sound, then blocks until a key is pressed,
 * so callers such as the options actions go on only after that.
 */
using System.Drawing;
using RalvaNex.Enums;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;

namespace RalvaNex.Screens
{
    class TextScreen : Screen
    {
        string text;
        Panel mainPanel;
        public TextScreen(string text)
        {
            PanelList.Add(new Panel(new Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", System.ConsoleColor.White));
            this.mainPanel = PanelList[0];
            this.text = text;
        }

        public override void Show()
        {
            base.Clear();
            this.mainPanel.Write(text, 0, System.ConsoleColor.White, TextAlignment.Multi);
            mainPanel.Draw();
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            WaitKey();
        }
    }
}
