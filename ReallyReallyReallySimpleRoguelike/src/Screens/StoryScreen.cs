/*
 * Shows the opening story: the welcome text is read from a file in the constructor, and Show
 * clears the console, prints that text in white, plays Pluck and waits for a key.
 */
using System;
using ReallyReallyReallySimpleRoguelikeData;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class StoryScreen : Screen
    {
        string welcomeText;

        public StoryScreen()
        {           
            welcomeText = TxtFileToString.Read(@"Content/Texts/Welcome.txt");
        }

        public override void Show()
        {
            Console.Clear();
            WriteString(welcomeText, ConsoleColor.White);
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
            Console.ReadKey();
        }

    }
}
