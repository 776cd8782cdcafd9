/*
 * Base class for screens: each keeps a list of panels, and Clear wipes the console and then every
 * panel.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using System;
using ReallyReallyReallySimpleRoguelikeEngine;
using System.Collections.Generic;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
	abstract class Screen : IScreen
	{
        protected List<Panel> Panels;

        public Screen()
        {
            Panels = new List<Panel>();
        }

		/// <summary>
		/// Does nothing by default; subclasses override it to draw and handle input.
		/// </summary>
		public virtual void Show()
		{
		}

		public void Clear()
		{
			Console.Clear();

            foreach (Panel panel in Panels)
            {
                panel.Clear();
            }
		}

		public void WaitKey()
		{
			// Waits for one key and, with intercept set to true, does not echo it.
			Console.ReadKey(true);
		}

		/// <summary>
		/// Writes the text in the given colour at the cursor.
		/// </summary>
		protected void WriteString(string text, ConsoleColor color)
		{
			Console.ForegroundColor = color;
			Console.Write(text);
		}
	}
}
