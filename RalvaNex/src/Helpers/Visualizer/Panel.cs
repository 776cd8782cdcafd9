/*
 * A bordered rectangle of console text. Draw paints the border, and Write puts text inside a
 * two-cell margin, truncated, centred or passed through BuildString depending on the alignment.
 * Write remembers its last call and skips a repeat, so Clear by default forgets the remembered
 * text to let the same text be written again.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using RalvaNex.Managers;
using RalvaNex.Enums;

namespace RalvaNex.Helpers.Visualizer
{
    public class Panel
    {
        Visualizer dungeonVisualizer = GameManager.Instance.DungeonVisualizer;

        private Point position;
        private int width;
        private int height;

        Point firstCharacter;
        int lengthInCharacters;
        int heightInCharacters;

        string borderCharacter;
        ConsoleColor borderColor;

        string currentString;
        ConsoleColor currentColor;
        TextAlignment currentTextAlignment;
        int currentLine;

        public bool IsClear { get { return string.IsNullOrEmpty(currentString); } }

        public Panel(Point position, int width, int height, string borderCharacter = "+", ConsoleColor borderColor = ConsoleColor.White)
        {
            currentString = "";
            currentColor = ConsoleColor.White;
            this.position = position;
            // Content starts two cells in from each edge: a panel at (10,5) that is 30 wide writes
            // text from (12,7), with 26 columns per line.
            this.firstCharacter = new Point(position.X + 2, position.Y + 2);
            this.lengthInCharacters = width - 4;
            this.heightInCharacters = height - 4;
            this.height = height;
            this.width = width;

            this.borderCharacter = borderCharacter;
            this.borderColor = borderColor;
        }

        public void ClearLine(int line)
        {
            // Overwrites one content line with spaces as wide as the text area.
            Write(PrepareLine().ToString(), line);
        }

        private StringBuilder PrepareLine()
        {
            StringBuilder line = new StringBuilder();
            for (int i = 0; i < lengthInCharacters; i++)
            {
                line.Append(" ");
            }
            return line;
        }

        public void Clear(bool nullCurrentString = true)
        {
            // Keeping the string (false) makes a following Write with identical text, line, color
            // and alignment skip drawing onto the blanked area.
            if (nullCurrentString)
            {
                this.currentString = null;
            }
            StringBuilder builder = new StringBuilder();
            string line = PrepareLine().ToString();
            // Rows 2 to height-3, which is height-4 blank lines, cover exactly the content area.
            for (int i = 2; i < height - 2; i++)
            {
                builder.AppendLine(line);
            }
            Visualizer.WriteMultiLine(builder.ToString(), firstCharacter, ConsoleColor.White);
        }

        public void Write(string text, int line = 0, ConsoleColor color = ConsoleColor.White, RalvaNex.Enums.TextAlignment textAlignment = RalvaNex.Enums.TextAlignment.Single, StringSplitOptions options = StringSplitOptions.None)
        {
            Point target = firstCharacter;
            if (line < heightInCharacters)
            {
                target.Y += line;
            }

            // Only the most recent call is remembered, so writing two lines in turn redraws both
            // of them every time.
            if (this.currentColor != color || currentString != text || currentTextAlignment != textAlignment || currentLine != line)
            {
                this.currentColor = color;
                this.currentString = text;
                this.currentTextAlignment = textAlignment;
                this.currentLine = line;

                switch (textAlignment)
                {
                    case RalvaNex.Enums.TextAlignment.Single:
                        if (text.Length > lengthInCharacters)
                        {
                            // Remove cuts the text to the content width and drops the rest.
                            text = text.Remove(lengthInCharacters);
                        }
                        Visualizer.WriteLine(text, target, color);
                        break;

                    case RalvaNex.Enums.TextAlignment.Center:
                        text = Visualizer.CentralizeText(text, this.lengthInCharacters);
                        Visualizer.WriteLine(text, target, color);
                        break;

                    case RalvaNex.Enums.TextAlignment.Multi:
                        // BuildString fits the text to the content width before the multi-line
                        // write.
                        StringBuilder builder = Visualizer.BuildString(text, this.lengthInCharacters);
                        Visualizer.WriteMultiLine(builder.ToString(), target, color, options);
                        break;
                }
            }
        }

        public void Draw()
        {
            StringBuilder builder = new StringBuilder();
            // The top and bottom rows repeat borderCharacter width times. The loop below adds the
            // left and right columns, writing the corners again and leaving the interior
            // untouched.
            for (int i = 0; i < width; i++)
            {
                builder.Append(borderCharacter);
            }
            Visualizer.WriteLine(builder.ToString(), position, borderColor);
            Visualizer.WriteLine(builder.ToString(), new Point(position.X, position.Y + height - 1), borderColor);

            for(int i = 0; i < height; i++)
            {
                Visualizer.WriteLine(borderCharacter, new Point(position.X, position.Y + i), borderColor);
                Visualizer.WriteLine(borderCharacter, new Point(position.X + width - 1, position.Y + i), borderColor);
            }
        }
    }
}
