/*
 * Greets the player's profile: when the stored Profile setting is "-1" it first asks for a name,
 * and otherwise it loads the stored profile. GetNameFromUser reads one line and refuses names over
 * 10 characters by showing a notice and entering Show again. An accepted name is saved to the
 * settings, so later visits take the load branch.
 */
using System;
using RalvaNex.Enums;
using RalvaNex.Helpers.Visualizer;
using RalvaNex.Managers;
using RalvaNex.Properties;

namespace RalvaNex.Screens
{
    public class ProfileScreen : Screen
    {
        Panel MainPanel;

        public ProfileScreen()
        {
            PanelList.Add(new Panel(new System.Drawing.Point(4, 3), Visualizer.GetScreenWidth() - 9, Visualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
            this.MainPanel = PanelList[0];
        }

        public override void Show()
        {
            base.Clear();
            MainPanel.Clear(true);
            MainPanel.Draw();

            // "-1" is the value OptionsScreen stores when the player picks Edit profile.
            if (Settings.Default.Profile == "-1")
            {
                MainPanel.Write("Please enter your name: ", 0, ConsoleColor.White, TextAlignment.Multi);
                // A refused name has already been asked again, and greeted, by a nested Show.
                if (!GetNameFromUser())
                {
                    return;
                }
            }
            else
            {
                ApplicationManager.Instance.Profile.Name = Settings.Default.Profile;
                ApplicationManager.Instance.Profile.Load();
            }

            MainPanel.Clear(true);
            MainPanel.Write("Welcome " + Managers.ApplicationManager.Instance.Profile.Name, 0, ConsoleColor.White, TextAlignment.Single);
            base.WaitKey();
            ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }

        bool GetNameFromUser()
        {
            Console.SetCursorPosition(35, 5);
            // Ctrl+D at the prompt gives null, which counts as an empty name.
            string name = Console.ReadLine() ?? "";
            // For example, "Bartholomew" (11 characters) is refused and "Bart" (4) is kept; an
            // empty line also passes and is stored as the name.
            if (name.Length > 10)
            {
                ApplicationManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
                MainPanel.Clear(true);
                MainPanel.Write("Name should be no more than than 10 characters", 0, ConsoleColor.White, TextAlignment.Single);
                base.WaitKey();
                Show();
                // Returns false so neither this call nor the outer Show goes on after the retry
                // has finished.
                return false;
            }
            ApplicationManager.Instance.Profile.Name = name;
            // Saved at once so that the next Show loads this profile instead of prompting.
            Settings.Default.Profile = ApplicationManager.Instance.Profile.Name;
            Settings.Default.Save();
            return true;
        }
    }
}
