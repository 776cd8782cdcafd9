/*
 * Shows the contents of a text file in one bordered panel, plays a sound and waits for any key
 * before returning.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using ReallyReallyReallySimpleRoguelike.Managers;
using ReallyReallyReallySimpleRoguelikeData;
using ReallyReallyReallySimpleRoguelikeEngine;
using System;
using System.Drawing;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
	class TextScreen : Screen
	{
		private string text;
       	private Panel mainPanel;

		public TextScreen(string textFileName)
		{
            Panels.Add(new Panel(new Point(4, 3),
                DungeonVisualizer.GetScreenWidth() - 9,
                DungeonVisualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));

            mainPanel = Panels[0];

			// The file is read once, when the screen is built, from Content/Texts with ".txt"
			// added to the given name.
			this.text = TxtFileToString.Read("Content/Texts/" + textFileName + ".txt");
		}

		public override void Show()
		{
			Clear();
    		mainPanel.Write(text, ConsoleColor.White, TextAlignment.Multi);
    		mainPanel.Draw();
            DungeonManager.Instance.PlaySound(SoundList.Pluck);

			Console.ReadKey();
		}
	}
}
