/*
 * Wraps the system console: SetUpConsole sizes it to the configured constants, sets the title and
 * hides the cursor, while ReadKey and Clear pass straight through to Console.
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

        public static void SetConsoleSize(int width, int height)
        {
            // A host that cannot resize its console (Mono in a terminal) keeps the size it has.
            try
            {
                int oldHeight = Console.WindowHeight;
                int oldWidth = Console.WindowWidth;

                Console.WindowLeft = 0;
                Console.WindowTop = 0;

                // The window may never be larger than the buffer, so a wider size grows the buffer
                // first and a narrower one shrinks the window first; the buffer keeps its current
                // height in this step.
                if (width > Console.WindowWidth)
                {
                    Console.SetBufferSize(width, Console.BufferHeight);
                    Console.SetWindowSize(width, Console.WindowHeight);
                }
                else if (width < Console.WindowWidth)
                {
                    Console.SetWindowSize(width, Console.WindowHeight);
                    Console.SetBufferSize(width, Console.BufferHeight);
                }

                // Height uses the same ordering; the width step has already run, so both calls
                // pass the requested width along with the new height.
                if (height < Console.WindowHeight)
                {
                    Console.SetWindowSize(width, height);
                    Console.SetBufferSize(width, height);
                }
                else if (height > Console.WindowHeight)
                {
                    Console.SetBufferSize(width, height);
                    Console.SetWindowSize(width, height);
                }
            }
            catch (NotSupportedException)
            {
            }
            catch (NotImplementedException)
            {
            }
        }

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
