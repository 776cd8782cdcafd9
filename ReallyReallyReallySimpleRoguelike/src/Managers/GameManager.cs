/*
 * Singleton that starts the game and runs its screens. Run creates sound, input, the timers and
 * the screens, then pops and shows screens from ScreenStack until it is empty. SetConsoleSize
 * resizes the console window and buffer together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ReallyReallyReallySimpleRoguelike.Screens;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    class GameManager
    {
        //Required managers
        public Stopwatch Time;
        public Stopwatch GameTime;
        public List<Stopwatch> StopWatches = new List<Stopwatch>();
        public Stack<Screen> ScreenStack = new Stack<Screen>();
        public DungeonScreen DungeonScreen;
        public InputManager InputManager;
        public SoundManager SoundManager;
        #region Constructors

        private static readonly GameManager instance = new GameManager();
        public static GameManager Instance { get { return instance; } }
        #endregion
        private void Initialize()
        {
            Instance.SoundManager = new SoundManager();
            Instance.InputManager = new InputManager();
            Time = new Stopwatch();
            // Time runs from startup and is the clock Flash waits on. GameTime is only created
            // here, not started.
            Time.Start();
            GameTime = new Stopwatch();
            DungeonScreen = new DungeonScreen();
            // The stack is last-in first-out, so screens show in reverse push order: Splash, the
            // menu, Welcome, the dungeon, then Credits.
            ScreenStack.Push(new TextScreen("Credits"));
            ScreenStack.Push(DungeonScreen);
            ScreenStack.Push(new TextScreen("Welcome"));
            ScreenStack.Push(new MenuScreen());
            ScreenStack.Push(new TextScreen("Splash"));

        }

        public void Run()
        {
            Instance.Initialize();
            // Anything pushed onto ScreenStack while a screen is shown is popped next, and the
            // loop ends only when the stack is empty.
            while (ScreenStack.Count > 0)
            {
                Screen screen = ScreenStack.Pop();
                screen.Show();
            }
        }

        public void Exit()
        {
            Environment.Exit(0);
        }

        public static void SetConsoleSize(int width, int height)
        {
            // The console rejects a window larger than its buffer, so growing sets the buffer
            // first and shrinking sets the window first. Mixed cases first shrink the window along
            // the shrinking axis, then set the buffer, then the final window.
            if (width >= Console.WindowWidth && height >= Console.WindowHeight)
            {
                Console.SetBufferSize(width, height);
                Console.SetWindowSize(width, height);
            }
            else if (width <= Console.WindowWidth && height <= Console.WindowHeight)
            {
                Console.SetWindowSize(width, height);
                Console.SetBufferSize(width, height);
            }
            else if (width >= Console.WindowWidth && height <= Console.WindowHeight)
            {
                Console.SetWindowSize(Console.WindowWidth, height);
                Console.SetBufferSize(width, height);
                Console.SetWindowSize(width, height);
            }
            else if (width <= Console.WindowWidth && height >= Console.WindowHeight)
            {
                Console.SetWindowSize(width, Console.WindowHeight);
                Console.SetBufferSize(width, height);
                Console.SetWindowSize(width, height);
            }                
        }
    }
}
