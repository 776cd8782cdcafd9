/*
 * Asks whether to play again and, on yes, whether to reuse the current seed, then starts the game
 * through the dungeon screen. ShowYesNo reports the answer through the YesNo field, which Show
 * sets.
 */
using ReallyReallyReallySimpleRoguelike.Helpers;
using System;
using ReallyReallyReallySimpleRoguelike.Managers;

namespace ReallyReallyReallySimpleRoguelike.Screens
{
    class ReplayScreen : Screen
    {
        private bool YesNo;

        public ReplayScreen()
        {
            Panels.Add(new Panel(new System.Drawing.Point(4, 3), DungeonVisualizer.GetScreenWidth() - 9, DungeonVisualizer.GetScreenHeight() - 6, "+", ConsoleColor.White));
        }

        public bool ShowYesNo()
        {
            // Reset first so that N leaves it false; because a Y answer plays the next game inside
            // Show, true is returned only after that game ends.
            YesNo = false;
            this.Show();
            return YesNo;
        }

        public override void Show()
        {
            this.Clear();
            foreach (Panel p in Panels)
            {
                p.Clear();
                p.Draw();
            }
            //Info Panel
            Panels[0].Write("Replay? y or n", ConsoleColor.White, TextAlignment.Single);
            switch (Console.ReadKey(true).Key)
            {
                case ConsoleKey.Y:
                    YesNo = true;
                    Panels[0].Write("Replay game " + DungeonManager.Instance.Seed.ToString() + "? y or n", ConsoleColor.White, TextAlignment.Single);
                    ConsoleKey cmd = Console.ReadKey(true).Key;
                    if (cmd == ConsoleKey.Y)
                    {
                        // Replays with the current seed; any other key at this prompt starts a
                        // game with -1 instead.
                        GameManager.Instance.DungeonScreen.Show(DungeonManager.Instance.Seed);
                    }
                    else
                    {
                        GameManager.Instance.DungeonScreen.Show(-1);
                    }
                    
                    break;
                case ConsoleKey.N:
                    break;
                default:
                    // Any other key redraws and asks again by recursion, and the click and clear
                    // then run once per level of that recursion.
                    Show();
                    break;
            }
            DungeonManager.Instance.PlaySound(SoundList.Pluck);
            this.Clear();
        }
        
    }

}
