/*
 * An application-wide singleton. It sets up sound, input, text content and a running stopwatch,
 * then shows screens popped from a stack until the stack is empty. Screens placed in ScreenLoader
 * reach the stack only when LoadFromScreenLoader is called, and that call keeps their order. Run
 * is the entry point: it calls Initialize before any screen is shown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RalvaNex.Screens;
using SelvoDex;
using RalvaNex.Enums;
using RalvaNex.Properties;

namespace RalvaNex.Managers
{
    class ApplicationManager
    {
        private static readonly ApplicationManager instance = new ApplicationManager();

        public Stopwatch Time;
        public Stopwatch GameTime;

        public Dictionary<string, Stopwatch> StopWatches = new Dictionary<string, Stopwatch>();

        public Stack<Screen> ScreenStack = new Stack<Screen>();

        public InputManager InputManager;
        public SoundManager SoundManager;
        public Dictionary<string, string> Texts = new Dictionary<string, string>();
        public Profile Profile = new Profile();

        /// <summary>
        /// Screens queued to show one after another, first added first shown.
        /// </summary>
        public List<Screen> ScreenLoader = new List<Screen>();

        public static ApplicationManager Instance
        {
            get { return instance; }
        }

        //Initialize all managers
        private void Initialize()
        {
            // Order matters: LoadContent registers a sound on the SoundManager that
            // InitializeManagers creates, and SetupScreens reads the texts that LoadContent
            // stores.
            InitializeManagers();
            LoadContent();
            SetupTime();
            SetupScreens();
        }

        private static void InitializeManagers()
        {
            Instance.SoundManager = new SoundManager();
            Instance.InputManager = new InputManager();
        }

        private void LoadContent()
        {
            // Dictionary.Add throws on a duplicate key, so LoadContent can succeed only once per
            // process.
            Texts.Add("Splash", Files.TxtFileToString("Content/Texts/Splash.txt"));
            Texts.Add("Credits", Files.TxtFileToString("Content/Texts/Credits.txt"));

            Instance.SoundManager.AddSound("Pluck", "Content/Sound/Pluck.wav");
        }

        private void SetupTime()
        {
            Time = new Stopwatch();
            Time.Start();

            // GameTime is created stopped, while Time starts at once and is the clock
            // Visualizer.Flash waits on.
            GameTime = new Stopwatch();
        }

        private void SetupScreens()
        {
            // Pushed in reverse because the stack pops the last one first: the splash shows, then
            // the profile, then the menu, then the credits.
            ScreenStack.Push(new TextScreen(Texts["Credits"]));
            ScreenStack.Push(new MenuScreen());
            ScreenStack.Push(new ProfileScreen());
            ScreenStack.Push(new TextScreen(Texts["Splash"]));
        }   

        public void LoadFromScreenLoader()
        {
            // Pushed last to first so the first queued screen ends on top. For example, [A, B]
            // pushes B then A, so A shows before B.
            for (int i = ScreenLoader.Count - 1; i >= 0; i--)
                ScreenStack.Push(ScreenLoader[i]);
            ScreenLoader.Clear();
        }
        
        public void Run()
        {
            Initialize();
            // Anything pushed during Show is popped next, ahead of older entries.
            while (ScreenStack.Count > 0)
                ScreenStack.Pop().Show();
        }

        public void ChangeAnimSpeed()
        {
            // Steps down by 10 and wraps. From 100 it goes 90 down to 10; then 10 becomes 0, which
            // is below 10 and resets to 100.
            Settings.Default.AnimationSpeed = Settings.Default.AnimationSpeed - 10;
            if (Settings.Default.AnimationSpeed < 10)
                Settings.Default.AnimationSpeed = 100;
            Settings.Default.Save();
            Instance.SoundManager.PlaySound(SoundList.Pluck.ToString());
        }

        public bool ToggleSetting(bool toggle)
        {
            // bool is passed by value, so the caller's variable changes only if it assigns the
            // returned value.
            toggle = !toggle;
            return toggle;
        }

        public void Exit()
        {
            // Ends the process at once with exit code 0; screens left on the stack are never
            // shown.
            System.Environment.Exit(0);
        }
    }
}
