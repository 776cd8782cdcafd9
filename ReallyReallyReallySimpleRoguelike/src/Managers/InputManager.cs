/*
 * Reads console keys without echo. It keeps the latest key and the key from the previous ReadKeys
 * call, so KeyPush can detect a fresh press.
 */
using System;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    class InputManager
    {
        ConsoleKeyInfo keyInfo;
        ConsoleKeyInfo previousKeyinfo;

        public InputManager()
        {

        }

        public ConsoleKey ReadKey()
        {
            return Console.ReadKey(true).Key;
        }

        public void ReadKeys()
        {
            previousKeyinfo = keyInfo;

            // With no key pressed, keyInfo becomes a default ConsoleKeyInfo whose Key is 0. When
            // several keys are buffered, only the last one is kept.
            if (Console.KeyAvailable == false)
            {
                keyInfo = new ConsoleKeyInfo();
                return;
            }                
            while (Console.KeyAvailable == true)
            {
                keyInfo = Console.ReadKey(true);
            }
        }

        public ConsoleKeyInfo currentKey
        {
            get { return keyInfo; }
        }

        public bool KeyPush(ConsoleKey key)
        {
            // True only on the first poll of a press. If a key is still read on the next poll,
            // previousKeyinfo.Key is no longer 0.
            if (keyInfo.Key == key && previousKeyinfo.Key == 0)
            {
                return true;
            }
            return false;
        }

        public static void clearInputStream()
        {
            while (Console.KeyAvailable)
            {
                Console.ReadKey();
            }
        }
    }
}
