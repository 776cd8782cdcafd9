using System.Collections.Generic;
using System.IO;
using System.Media;
using RalvaNex.Properties;

namespace RalvaNex.Managers
{
    /// <summary>
    /// Handles Game Sound
    /// </summary>
    public class SoundManager
    {
        /// <summary>
        /// The sounds.
        /// </summary>
        private Dictionary<string, SoundPlayer> sounds;

        /// <summary>
        /// Initializes a new instance of the SoundManager class.
        /// </summary>
        public SoundManager()
        {
            sounds = new Dictionary<string, SoundPlayer>();
        }

        /// <summary>
        /// Adds a sound.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="path">
        /// The path.
        /// </param>
        public void AddSound(string key, string path)
        {
            // Dictionary.Add throws ArgumentException on a key that is already registered, so each
            // key can be added only once.
            sounds.Add(key, new SoundPlayer());
            sounds[key].SoundLocation = path;
        }

        /// <summary>
        /// Adds a Custom sound.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="fileName">
        /// The filename.
        /// </param>
        public void AddCustomSound(string key, string fileName)
        {
            sounds.Add(key, new SoundPlayer());
            // The file is looked up in the Sound subfolder of Settings.Default.CustomFolder.
            sounds[key].SoundLocation = Path.Combine(Settings.Default.CustomFolder, "Sound\\", fileName);
        }

        /// <summary>
        /// Play a Sound.
        /// </summary>
        /// <param name="sound">
        /// The sound.
        /// </param>
        public void PlaySound(string sound)
        {
            // When sound is off, the key is never looked up, so an unregistered key throws
            // KeyNotFoundException only while sound is enabled.
            if (Settings.Default.SoundToggle)
            {
                sounds[sound].Play();
            }
        }
    }
}
