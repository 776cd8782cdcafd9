/*
 * Draws a bordered rectangle on the console and writes text inside it through DungeonVisualizer's
 * static helpers. Draw paints the border. Write places text two columns and two rows in from the
 * top-left corner in one of three TextAlignment modes. It skips the console write when text,
 * colour and alignment match the previous call. Clear blanks the interior by writing spaces
 * through the same Write path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public class Panel
    {
        /// <summary>
        /// This is read at construction, so a Panel must be built after DungeonManager has created
        /// its DungeonVisualizer.
        /// </summary>
        DungeonVisualizer dungeonVisualizer = DungeonManager.Instance.DungeonVisualizer;

        Point firstCharacter;
        int lengthInCharacters;

        string currentString;
        ConsoleColor currentColor;
        TextAlignment currentTextAlignment;

        string borderCharacter;
        ConsoleColor borderColor;
        int height;
        int width;
        Point position;

        public Panel(Point position, int width, int height, string borderCharacter = "+", ConsoleColor borderColor = ConsoleColor.White)
        {
            currentString = "";
            currentColor = ConsoleColor.White;
            this.position = position;
            
            // Text starts inside the border plus one padding row and column. lengthInCharacters
            // leaves two columns on each side, so width 30 gives 26 characters starting at X + 2.
            firstCharacter = new Point(position.X + 2, position.Y + 2); 
            lengthInCharacters = width - 4;
            this.height = height;
            this.width = width;
            this.borderCharacter = borderCharacter;
            this.borderColor = borderColor;
        }

        public void Clear()
        {
            var sb = new StringBuilder();

            // Builds width - 6 spaces per row for rows 2 through height - 3, then writes them as
            // Multi text. Going through Write also replaces the cached string, so a later Write of
            // the earlier text is drawn again instead of being skipped.
            for (int i = 3; i < width - 3; i++)
            {
                sb.Append(" ");
            }
            string s = sb.ToString();
            sb.Clear();
             
            for (int i = 2; i < height - 2; i++)
            {
                sb.AppendLine(s);
            }

            Write(sb.ToString(), ConsoleColor.White, TextAlignment.Multi);
        }

        public void Write(string text, ConsoleColor color = ConsoleColor.White, TextAlignment textAlignment = TextAlignment.Single, StringSplitOptions options = StringSplitOptions.None)
        {
            // Repeated calls with the same text, colour and alignment do nothing, so callers can
            // write every frame without touching the console.
            if (currentColor == color && currentString == text && currentTextAlignment == textAlignment)
            {
                return;
            }
            currentColor = color;
            currentString = text;
            currentTextAlignment = textAlignment;
            
            switch (textAlignment)
            {
                case TextAlignment.Single:
                    // Truncates to the inner lengthInCharacters, so a long single line stops
                    // inside the border.
                    if (text.Length > lengthInCharacters)
                    {
                        text = text.Remove(lengthInCharacters);
                    }
                    DungeonVisualizer.WriteLine(text, firstCharacter, color);
                    break;
                case TextAlignment.Center:
                    text = DungeonVisualizer.CentralizeText(text, lengthInCharacters);
                    DungeonVisualizer.WriteLine(text, firstCharacter, color);
                    break;
                case TextAlignment.Multi:
                    string res = DungeonVisualizer.BuildString(text, lengthInCharacters).ToString();
                    DungeonVisualizer.WriteMultiLine(res, firstCharacter, color, options);
                    break;
            }
        }

        public void Draw()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < width; i++)
            {
                sb.Append(borderCharacter);
            }

            // The top and bottom rows span the full width. The loop then adds the left and right
            // columns over every row, rewriting the corners with the same character.
            DungeonVisualizer.WriteLine(sb.ToString(), position, borderColor);
            DungeonVisualizer.WriteLine(sb.ToString(), new Point(position.X, position.Y + height - 1), borderColor);

            // The right edge is drawn at X + width - 1, the last column of the top and bottom rows.
            for (int i = 0; i < height; i++)
            {
                DungeonVisualizer.WriteLine(borderCharacter, new Point(position.X, position.Y + i), borderColor);
                DungeonVisualizer.WriteLine(borderCharacter, new Point(position.X + width - 1, position.Y + i), borderColor);
            }
        }
    }
}
