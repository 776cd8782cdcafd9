/*
 * Reads console keys. ReadKey blocks for one key. ReadKeys polls once per call, keeping only the
 * newest buffered key and the key from the previous call, so KeyPush can tell a fresh press from a
 * held one.
 */
using System;

namespace RalvaNex.Managers
{
    class InputManager
    {
        private ConsoleKeyInfo keyInfo;
        private ConsoleKeyInfo previousKeyinfo;

        public ConsoleKey ReadKey()
        {
            return Console.ReadKey(true).Key;
        }

        public void ReadKeys()
        {
            previousKeyinfo = keyInfo;

            if (!Console.KeyAvailable)
            {
                // A default ConsoleKeyInfo has Key 0, which KeyPush treats as no key.
                keyInfo = new ConsoleKeyInfo();
            }
            else
            {
                // Drains the buffer, so several keys pressed between polls collapse to the last
                // one.
                while (Console.KeyAvailable)
                {
                    keyInfo = Console.ReadKey(true);
                }
                // Mono in a terminal reports "." with no key; it is the period key.
                if (keyInfo.Key == 0 && keyInfo.KeyChar == '.')
                {
                    keyInfo = new ConsoleKeyInfo('.', ConsoleKey.OemPeriod, false, false, false);
                }
            }
        }

        public ConsoleKeyInfo currentKey
        {
            get { return keyInfo; }
        }

        public bool KeyPush(ConsoleKey key)
        {
            // True only on the poll where the key appears after a keyless one: polls reading none,
            // A, A give true only for the second.
            if (keyInfo.Key == key && previousKeyinfo.Key == 0)
            {
                return true; //immediate
            }
            else
                return false;
        }
        public static void clearInputStream()
        {
            while (Console.KeyAvailable)
            {
                // Intercepted, so drained keys are not echoed to the console.
                Console.ReadKey(true);
            }
        }
    }
}
