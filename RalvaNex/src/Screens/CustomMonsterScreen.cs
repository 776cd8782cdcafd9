/*
 * Lets the player design a new creature through console prompts and saves it into the "Vanilla"
 * dungeon data file under the custom folder. The constructor reads that XML file once. Show then
 * asks in turn for a name, a description, a display character and two colours, asking again until
 * the name is new and each colour is a key of the colour table. It previews the result, adds it to
 * the creature table and writes the whole data set back to the same file. GetInputFromUser clears
 * the panel for every prompt and repeats it until the answer fits the length limit.
 */
namespace RalvaNex.Screens
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using SelvoDex;
    using RalvaNex.Helpers;
    using RalvaNex.Helpers.Visualizer;
    using RalvaNex.Managers;
    using RalvaNex.Enums;
    using RalvaNex.Properties;

    public class CustomMonsterScreen : Screen
    {
        #region Variables

        private Panel MainPanel;
        private string fileName;
        private DungeonData data;
        /// <summary>
        /// There is one instance per screen: every Show fills in and stores this same object.
        /// </summary>
        private TileData customMonster = new TileData();

        #endregion Variables

        #region Functions

        #region Public

        public CustomMonsterScreen()
        {
            this.PanelList.Add(new RalvaNex.Helpers.Visualizer.Panel(new System.Drawing.Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", System.ConsoleColor.White));
            this.MainPanel = this.PanelList[0];

            this.fileName = "Vanilla";
            // The file is read at construction, so the name check in Show sees the creatures in
            // the file at that moment plus any added through this screen.
            this.data = Files.ReadDataFromXML(Path.Combine(Settings.Default.CustomFolder, fileName, fileName + ".xml"));
        }

        public override void Show()
        {
            this.Clear();
            this.MainPanel.Clear(true);
            this.MainPanel.Draw();

            this.customMonster.Name = this.GetInputFromUser(new Point(35, 5), "Enter name:", 10);
            // Keeps the name unique, so the Add at the end always gets a new key.
            while (this.data.Creatures.ContainsKey(this.customMonster.Name))
            {
                this.customMonster.Name = this.GetInputFromUser(new Point(35, 5), "Monster Exists! Enter another name:", 10);
            }

            this.customMonster.Description = this.GetInputFromUser(new Point(35, 5), "Enter description:", 256);

            // The limit of 1 still lets an empty answer through.
            this.customMonster.ImageCharacter = this.GetInputFromUser(new Point(35, 5), "Enter display character:", 1);

            this.customMonster.ForeColor = this.GetInputFromUser(new Point(35, 5), "Enter Forecolor:", 15);
            // For an unknown colour, the valid names are listed one per row under the heading
            // before asking again.
            while (!Constants.ColorsDictionary.ContainsKey(this.customMonster.ForeColor))
            {
                this.MainPanel.Clear(true);
                this.MainPanel.Write("Valid Colors:", 0, ConsoleColor.White);
                int i = 1;
                foreach (KeyValuePair<string, ConsoleColor> key in Constants.ColorsDictionary)
                {
                    this.MainPanel.Write(key.Key, i, ConsoleColor.White);
                    i++;
                }
                this.WaitKey();
                this.MainPanel.Clear(true);
                this.customMonster.ForeColor = this.GetInputFromUser(new Point(35, 5), "Enter Forecolor:", 15);
            }

            this.customMonster.BackColor = this.GetInputFromUser(new Point(35, 5), "Enter Backcolor:", 15);
            while (!Constants.ColorsDictionary.ContainsKey(this.customMonster.BackColor))
            {
                this.MainPanel.Clear(true);
                this.MainPanel.Write("Valid Colors:", 0, ConsoleColor.White);
                int i = 1;
                foreach (KeyValuePair<string, ConsoleColor> key in Constants.ColorsDictionary)
                {
                    this.MainPanel.Write(key.Key, i, ConsoleColor.White);
                    i++;
                }
                this.WaitKey();
                this.MainPanel.Clear(true);
                this.customMonster.BackColor = this.GetInputFromUser(new Point(35, 5), "Enter Backcolor:", 15);
            }

            this.MainPanel.Clear(true);
            this.MainPanel.Write("Name: " + this.customMonster.Name, 1, ConsoleColor.White);
            this.MainPanel.Write("Description: " + this.customMonster.Description, 2, ConsoleColor.White);
            this.MainPanel.Write("Image:", 3, ConsoleColor.White);
            // The console background is changed only for the preview character and is reset to
            // black right after.
            Console.BackgroundColor = Constants.ColorsDictionary[this.customMonster.BackColor];
            this.MainPanel.Write(this.customMonster.ImageCharacter, 4, Constants.ColorsDictionary[this.customMonster.ForeColor]);
            Console.BackgroundColor = ConsoleColor.Black;

            this.data.Creatures.Add(this.customMonster.Name, this.customMonster);
            // The full data set, new creature included, overwrites the file it was read from.
            Files.WriteDataToXML(Path.Combine(Settings.Default.CustomFolder, fileName, fileName + ".xml"), this.data);
            this.WaitKey();
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }

        #endregion Public

        #region Private
        /// <summary>
        /// An answer longer than maxLength brings a sound, a notice and a fresh prompt, and the
        /// recursion returns the first answer that fits; with maxLength 10, an 11-character name is
        /// refused and a 10-character one is accepted.
        /// </summary>
        private string GetInputFromUser(Point cursorPosition, string prompt, int maxLength)
        {
            this.MainPanel.Clear(true);
            this.MainPanel.Write(prompt, 0, ConsoleColor.White);
            Console.SetCursorPosition(cursorPosition.X, cursorPosition.Y);
            // Ctrl+D at the prompt gives null, which counts as empty.
            string input = Console.ReadLine() ?? "";

            if (input.Length > maxLength)
            {
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                this.MainPanel.Clear(true);
                this.MainPanel.Write("Should be less than " + maxLength + " characters.", 0, ConsoleColor.White);
                this.WaitKey();
                input = this.GetInputFromUser(cursorPosition, prompt, maxLength);
            }

            return input;
        }
        #endregion Private

        #endregion Functions
    }
}
