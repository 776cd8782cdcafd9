/*
 * Shows the help text, read from a file when the screen is built, in white on a cleared console,
 * then waits for a key.
 */
using System;
using ReallyReallyReallySimpleRoguelikeData;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class HelpScreen : Screen
    {

        string helpText;

        public HelpScreen()
        {
            helpText = TxtFileToString.Read(@"Content/Texts/HelpText.txt");
        }

        public override void Show()
        {
            Console.Clear();
            Console.ForegroundColor = ConsoleColor.White;
            Console.WriteLine(helpText);
            Console.ReadKey();
        }

    }
}
