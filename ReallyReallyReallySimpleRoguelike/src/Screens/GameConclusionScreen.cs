/*
 * Ends a game: the constructor reads both closing texts from files once, and Show picks the
 * victory or game-over text, prints it in white, plays Pluck and waits for a key.
 */
using System;
using ReallyReallyReallySimpleRoguelikeData;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class GameConclusionScreen : Screen
    {

        string victoryText;
        string gameOverText;

        public GameConclusionScreen()
        {
            // Both files are read here rather than in Show, so edits made to them after this
            // screen is built are not seen.
            victoryText = TxtFileToString.Read(@"Content/Texts/Victory.txt");
            gameOverText = TxtFileToString.Read(@"Content/Texts/GameOver.txt");
        }

        /// <summary>
        /// This overload takes the outcome flag, so callers must call it directly rather than the
        /// parameterless Show.
        /// </summary>
        public void Show(bool hasPlayerWon)
        {
            Console.Clear();
            string text = hasPlayerWon ? victoryText : gameOverText;
            WriteString(text, ConsoleColor.White);
            DungeonManager.Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
            Console.ReadKey();
        }

    }
}
