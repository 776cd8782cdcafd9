/*
 * Draws the game in the console. An instance places the dungeon on screen and passes drawing to a
 * Camera. Static helpers write colored text at positions, center or cut text, build fixed-width
 * rows and word-wrap paragraphs. Flash toggles a tile's color through repeated forced redraws,
 * with a busy-wait between steps. ForceFullVisualization clears the console and the camera's old
 * squares before redrawing the game screen and the dungeon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using RalvaNex.Entities;
using RalvaNex.Entities.Creatures;
using RalvaNex.Managers;
using RalvaNex.Entities.Props;
using RalvaNex.Enums;
using SelvoDex;

namespace RalvaNex.Helpers.Visualizer
{
    public class Visualizer
    {
        public Point StartPoint;
        public Camera Camera;

        public Layer layer;

        public Visualizer()
        {
            // Centers the dungeon in the current console width; for example, a console width of
            // 120 and a dungeon width of 40 gives X = 40.
            StartPoint.X = Console.WindowWidth / 2 - Constants.DungeonWidth / 2; ;
            StartPoint.Y = 5;

            Camera = new Camera(Constants.DungeonWidth, Constants.DungeonHeight,Enums.CameraType.Rounded);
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
            ConsoleSpecific.SetConsoleSize(Constants.ConsoleWidth, Constants.ConsoleHeight);

            // The dungeon starts one row below StartPoint.
            Draw(dungeonLevel, new Point(StartPoint.X, StartPoint.Y+1));
        }

        

        public static void WriteLine(string text, ConsoleColor color = ConsoleColor.White, ConsoleColor background = ConsoleColor.Black)
        {
            Console.BackgroundColor = background;
            Console.ForegroundColor = color;
            // No line break: one on the bottom row would scroll the whole screen.
            Console.Write(text);
            // Only the background is reset, so the foreground color carries over to later writes.
            Console.BackgroundColor = ConsoleColor.Black;
        }

        public static void WriteLine(string text, Point position, ConsoleColor color = ConsoleColor.White, ConsoleColor background = ConsoleColor.Black)
        {
            // Positions at or past the window's right or bottom edge write nothing.
            if (position.X < Console.WindowWidth && position.Y < Console.WindowHeight)
            {
                Console.SetCursorPosition(position.X, position.Y);
                WriteLine(text, color, background);
            }
        }

        public static void WriteMultiLine(string text, Point position, ConsoleColor color = ConsoleColor.White, StringSplitOptions options = StringSplitOptions.None)
        {
            // Splits on '\r' and '\n' separately, so a CRLF leaves an empty piece between them.
            // Empty pieces are skipped so rows stay contiguous: "a\r\nb" writes a at Y and b at
            // Y+1. Intended blank lines vanish too.
            string[] stringSeparators = text.Split("\r\n".ToArray(), options);
            foreach (var item in stringSeparators)
            {
                if (item != "")
                {
                    WriteLine(item, position, color);
                    position.Y += 1;
                }
            }
        }

        public static void WriteLine(DungeonSquare dungeonSquare, Point position)
        {
            ConsoleColor bgColor = dungeonSquare.background;
            
            Console.SetCursorPosition(position.X, position.Y);
            WriteLine(dungeonSquare.character, dungeonSquare.color, bgColor);
        }

        /// <summary>
        /// Pads only the left side with half the spare width, rounded down; for example, "abc" in
        /// width 10 gets 3 spaces and becomes length 6. Longer text is cut to width, and text of
        /// equal length is returned unchanged.
        /// </summary>
        public static string CentralizeText(string text, int width)
        {
            if (text.Length < width)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(' ', (width - text.Length )/2);
                sb.Append(text);
                
                text = sb.ToString();
            }
            else if (text.Length > width)
                text = text.Remove(width);

            return text;
        }

        /// <summary>
        /// Joins the values into one row, each cut or padded to the width of its column.
        /// </summary>
        public static string PrepareRow(string[] values, int[] widths)
        {
            StringBuilder row = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                // For example, values {"Sword","3"} with widths {4,3} give "Swor3  ". widths needs
                // at least as many entries as values.
                string value = values[i].Length > widths[i] ? values[i].Remove(widths[i]) : values[i];
                row.Append(value.PadRight(widths[i]));
            }
            return row.ToString();
        }

        /// <summary>
        /// Each input line is wrapped on its own, and every word carries a trailing space. With
        /// lineWidth 10, "aaaa bbbb cccc" gives "aaaa bbbb " and "cccc ". Empty input lines are
        /// dropped by RemoveEmptyEntries.
        /// </summary>
        public static StringBuilder BuildString(string text, int lineWidth = 60)
        {
            List<string> lines = new List<string>();
            string[] stringSeparators = text.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);

            StringBuilder line = new StringBuilder();
            foreach (var item in stringSeparators)
            {
                string[] words = item.Split(' ');
                foreach (var word in words)
                {
                    Wrap(lines, line, word, lineWidth);
                }
                lines.Add(line.ToString());
                line.Clear();
            }

            StringBuilder stringbuilder = new StringBuilder();
            foreach (string l in lines)
            {
                stringbuilder.Append(l);
                stringbuilder.Append(Environment.NewLine);
            }

            return stringbuilder;
        }

        /// <summary>
        /// A word is added to the current line only while line plus word stays below lineWidth.
        /// This caps each line, trailing space included, at lineWidth characters.
        /// </summary>
        private static void Wrap(List<string> lines, StringBuilder line, string word, int lineWidth)
        {
            if (line.Length + word.Length >= lineWidth)
            {
                lines.Add(line.ToString());
                line.Clear();
                line.Append(word + " ");
            }
            else
                line.Append(word + " ");
        }

        public void Flash(Tile tile, int number = 10, long delay = 100)
        {
            for (int i = 0; i < number; i++)
            {
                // Any color other than red turns red on the first step. So with the default 10
                // steps, a tile that began yellow ends white, and one that began red ends red.
                if (tile.Color == ConsoleColor.Red)
                    tile.Color = ConsoleColor.White;
                else
                    tile.Color = ConsoleColor.Red;

                GameManager.Instance.ForceRedraw();
                // Busy-waits delay milliseconds on the application stopwatch, keeping the thread
                // spinning and reading no input meanwhile.
                long end = ApplicationManager.Instance.Time.ElapsedMilliseconds + delay; //Delay
                while (end > ApplicationManager.Instance.Time.ElapsedMilliseconds){}
            }
        }

        public void ForceFullVisualization(DungeonLevel dungeonLevel)
        {
            // Drawing starts from a blank console, with the camera's remembered squares cleared as
            // well.
            Console.Clear();
            Camera.Layer.ClearOldSquares();
            
            GameManager.Instance.GameScreen.ReDraw();
            Visualize(dungeonLevel, true);
        }

        private void Draw(DungeonLevel dungeonLevel, Point startPoint)
        {
            Camera.Draw(dungeonLevel, startPoint);
        }
    }
}
