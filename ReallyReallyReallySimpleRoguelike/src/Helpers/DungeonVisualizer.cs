/*
 * Renders the dungeon to the console and supplies static text helpers. Visualize resizes the
 * console and hands the current DungeonLevel to a Camera, drawn one row below StartPoint. The
 * WriteLine overloads position the cursor and set the foreground colour. BuildString and
 * WriteMultiLine wrap and print blocks of text, as Panel does with its content. Flash and
 * ForceFullVisualization drive redraws through DungeonManager and GameManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ReallyReallyReallySimpleRoguelike.Entities;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public struct DungeonSquare
    {
        public string character;
        public ConsoleColor color;
    }

    public class DungeonVisualizer
    {        
        public Point StartPoint;

        /// <summary>
        /// This is read when the visualizer is built, so DungeonManager must have created its
        /// CreatureManager first.
        /// </summary>
        Player player = DungeonManager.Instance.CreatureManager.Player;

        public Camera Camera;
        public Layer layer;
        public DungeonVisualizer()
        {
            // Centres the dungeon horizontally: a 120-column window and a 60-wide dungeon give X =
            // 60 - 30 = 30.
            StartPoint.X = (Console.WindowWidth / 2) - (Constants.DungeonWidth / 2);
            StartPoint.Y = 5;
            Camera = new Camera(Constants.DungeonWidth, Constants.DungeonHeight, CameraType.Rounded);
            layer = new Layer();
        }

        public static Point GetScreenCenter()
        {
            return new Point(Console.WindowWidth / 2, Constants.DungeonHeight / 2); 
        }

        public static int GetScreenWidth()
        {
            return Console.WindowWidth;
        }

        public static int GetScreenHeight()
        { 
            return Console.WindowHeight;
        }

        public void Visualize(DungeonLevel dungeonLevel, bool drawPanel)
        {
            GameManager.SetConsoleSize(Constants.ConsoleWidth, Constants.ConsoleHeight);

            Draw(dungeonLevel, new Point(StartPoint.X, StartPoint.Y + 1));
        }

        public static void WriteLine(string text, ConsoleColor color = ConsoleColor.White)
        {
            Console.ForegroundColor = color;
            Console.WriteLine(text);
        }

        public static void WriteLine(string text, Point position, ConsoleColor color = ConsoleColor.White)
        {
            // Positions at or past the window's right or bottom edge are skipped rather than
            // passed to SetCursorPosition.
            if (position.X >= Console.WindowWidth || position.Y >= Console.WindowHeight)
            {
                return;
            }
            Console.SetCursorPosition(position.X, position.Y);
            WriteLine(text, color);
        }
        public static void WriteMultiLine(string text, Point position, ConsoleColor color = ConsoleColor.White, StringSplitOptions options = StringSplitOptions.None)
        {
            // Splitting on the chars '\r' and '\n' with StringSplitOptions.None leaves an empty
            // entry between each CR and LF. Empty lines are skipped below, so Y only advances for
            // printed text.
            var lines = text.Split("\r\n".ToArray(), options);
            foreach (string line in lines)
            {
                if (line != "")
                {
                    WriteLine(line, position, color);
                    position.Y++;
                }
            }
        }

        public static void WriteLine(DungeonSquare dungeonSquare, Point position)
        {
            Console.SetCursorPosition(position.X, position.Y);
            WriteLine(dungeonSquare.character, dungeonSquare.color);
        }

        public static string CentralizeText(string text, int width)
        {
            if (text.Length < width)
            {
                StringBuilder sb = new StringBuilder();
                // Uses integer halves: text of length 5 in width 10 gets 2 spaces on each side, 9
                // characters in all. Text longer than width is cut to width.
                sb.Append(' ', (width - text.Length) / 2);
                sb.Append(text);
                sb.Append(' ', (width - text.Length) / 2);
                text = sb.ToString();
            }
            else if (text.Length > width)
            {
                text = text.Remove(width);
            }
            return text;
        }

        public static StringBuilder BuildString(string text, int lineWidth = 60)
        {
            List<string> lines = new List<string>();
            // Each input line is wrapped separately, and blank lines are dropped. Every output
            // line ends with CRLF and keeps the trailing space after its last word.
            string[] array = text.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            StringBuilder temp = new StringBuilder();

            foreach (string line in array)
            {
                string[] words = line.Split(' ');

                foreach (string word in words)
                {
                    Wrap(lines, temp, word, lineWidth);
                }
        	
                lines.Add(temp.ToString());
                temp.Clear();
            }
        
            StringBuilder finishedString = new StringBuilder();
            foreach (string line in lines)
            {
                finishedString.Append(line);
                finishedString.Append("\r\n");
            }
        
            return finishedString;
        }

        static void Wrap(List<string> lines, StringBuilder line, string word, int lineWidth)
        {
            // A new line starts once the current length plus the word reaches lineWidth. With
            // width 10 and "aaaa bbbb cc", the line becomes "aaaa ", then "aaaa bbbb " (5+4 < 10).
            // Then cc gives 10+2 >= 10, which pushes that line and starts "cc ".
            if ((line.Length + word.Length) >= lineWidth)
            {
                lines.Add(line.ToString());
                line.Clear();
                line.Append(word + " ");
            }
            else
            {
                line.Append(word + " ");
            }
        }

        public void Flash(Tile tile, int number = 10, long delay = 100)
        {
            for (int i = 0; i < number; i++)
            {
                // Alternates between red and white, forcing a redraw each time and busy-waiting
                // delay milliseconds on GameManager.Time. The defaults give 10 toggles over about
                // one second, and the thread does nothing else meanwhile.
                tile.Color = tile.Color == ConsoleColor.Red ? ConsoleColor.White : ConsoleColor.Red;
                DungeonManager.Instance.ForceRedraw();
                long timeOut = GameManager.Instance.Time.ElapsedMilliseconds + delay;
                do
                {
                }
                while (GameManager.Instance.Time.ElapsedMilliseconds < timeOut);

            }
        }
        
        public void ForceFullVisualization(DungeonLevel dungeonLevel)
        {
            // The layer's old squares are cleared together with the console, and the dungeon
            // screen is redrawn before the dungeon itself.
            Console.Clear();
            Camera.Layer.ClearOldSquares();
            GameManager.Instance.DungeonScreen.ReDraw();
            Visualize(dungeonLevel, true);
        }

        private void Draw(DungeonLevel dungeonLevel, Point startPoint)
        {
            Camera.Draw(dungeonLevel, startPoint);
        }
    }
}
