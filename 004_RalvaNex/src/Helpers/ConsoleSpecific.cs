/*
 * Wraps console setup and I/O. SetConsoleSize orders its Console calls so that the window never
 * grows larger than the buffer. The .NET console throws if the buffer is smaller than the window
 * or the window is larger than the buffer.
 */
using System;

namespace RalvaNex.Helpers
{
    public class ConsoleSpecific
    {
        public static void SetUpConsole(string title)
        {
            SetConsoleSize(Constants.ConsoleWidth, Constants.ConsoleHeight);

            Console.Title = title;
            Console.CursorVisible = false;
        }

        /// <summary>
        /// When growing, it enlarges the buffer before the window; when shrinking, it shrinks the
        /// window first. In mixed cases it first shrinks one window dimension. For example, with
        /// the window at 80x25 and a target of 100x20, the window is set to 80x20, then the buffer
        /// to 100x20, then the window to 100x20.
        /// </summary>
        public static void SetConsoleSize(int width, int height)
        {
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

        /// <summary>
        /// Waits for one key and discards it.
        /// </summary>
        public static void ReadKey(bool intercept)
        {
            Console.ReadKey(intercept);
        }


        public static void Clear()
        {
            Console.Clear();
        }
    }
}
