namespace DravaNix
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// The main class for running the game.
    /// </summary>
    public class GameManager
    {
        /// <summary>
        /// The single instance of the game manager.
        /// </summary>
        private static readonly GameManager instance = new GameManager();

        /// <summary>
        /// Unchanged variable while the game is playing. 
        /// </summary>
        public Stopwatch Time;

        /// <summary>
        /// This variable is changed while playing the game. 
        /// </summary>
        public Stopwatch GameTime;

        /// <summary>
        /// This variable is for reading the keys. 
        /// </summary>
        public IInputManager InputManager;

        /// <summary>
        /// This variable is for sound playing. 
        /// </summary>
        public ISoundManager SoundManager;

        /// <summary>
        /// This dictionary contains the stopwatches. 
        /// </summary>
        public Dictionary<string, Stopwatch> StopWatches = new Dictionary<string, Stopwatch>();

        /// <summary>
        /// This stack is for the screens. 
        /// </summary>
        public Stack<IScreen> ScreenStack = new Stack<IScreen>();

        /// <summary>
        /// This dictionary contains string resources. 
        /// </summary>
        public Dictionary<string, string> Texts = new Dictionary<string, string>();

        /// <summary>
        /// Gets the current instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static GameManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="soundManager">This parameter represents the sound mananger. </param>
        /// <param name="inputManager">This parameter represents the input manager. </param>
        public void Initialize(ISoundManager soundManager, IInputManager inputManager)
        {
            InitializeManagers(soundManager, inputManager);

            this.SetupTime();
        }

        /// <summary>
        /// Initializes the managers.
        /// </summary>
        /// <param name="soundManager">This parameter represents the sound manager. </param>
        /// <param name="inputManager">This parameter represents the input manager. </param>
        private static void InitializeManagers(ISoundManager soundManager, IInputManager inputManager)
        {
            // Writes to the shared instance, which is this same object because only one
            // GameManager is ever created.
            GameManager.Instance.SoundManager = soundManager;
            GameManager.Instance.InputManager = inputManager;
        }

        /// <summary>
        /// Setups this instance.
        /// </summary>
        private void SetupTime()
        {
            this.Time = new Stopwatch();
            this.Time.Start();

            // GameTime is created stopped, unlike Time.
            this.GameTime = new Stopwatch();
        }

        /// <summary>
        /// Runs this instance.
        /// </summary>
        public void Run()
        {
            // This loop is for showing all stack elements.
            // Each element could appear more than once. 
            while (ScreenStack.Count > 0)
            {
                // Pop removes the screen before Show runs, so a screen shows again only if it is
                // pushed back; the loop ends once nothing is left on the stack.
                this.ScreenStack.Pop().Show();
            }
        }

        /// <summary>
        /// Exits this instance.
        /// </summary>
        public void Exit()
        {
            // Ends the process at once, so Run never returns.
            Environment.Exit(0);
        }

        /// <summary>
        /// Sets the console size.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public static void SetConsoleSize(int width, int height)
        {
            // The window can never be larger than the buffer, so the order of the two calls
            // depends on which way each dimension changes; the wrong order throws
            // ArgumentOutOfRangeException. Equal sizes take this first branch.
            if (width >= Console.WindowWidth && height >= Console.WindowHeight)
            {
                // Console is bigger.
                Console.SetBufferSize(width, height);
                // Growing both: the buffer is enlarged first so the larger window fits inside it.
                Console.SetWindowSize(width, height);
            }
            else if (width <= Console.WindowWidth && height <= Console.WindowHeight)
            {
                // Console is smaller.
                Console.SetWindowSize(width, height);
                // Shrinking both: the window is reduced first so the smaller buffer still holds
                // it.
                Console.SetBufferSize(width, height);
            }
            else if (width >= Console.WindowWidth && height <= Console.WindowHeight)
            {
                // Console is bigger and smaller.
                Console.SetWindowSize(Console.WindowWidth, height);
                // Width grows and height shrinks: only the height of the window is reduced here,
                // so the new buffer can be set.
                Console.SetBufferSize(width, height);
                Console.SetWindowSize(width, height);
            }
            else if (width <= Console.WindowWidth && height >= Console.WindowHeight)
            {
                // Console is smaller and bigger.
                Console.SetWindowSize(width, Console.WindowHeight);
                // Width shrinks and height grows: only the width of the window is reduced here, so
                // the new buffer can be set.
                Console.SetBufferSize(width, height);
                Console.SetWindowSize(width, height);
            }
        }
    }
}
