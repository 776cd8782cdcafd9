/*
 * Maps sound names to .wav paths and plays one through SoundPlayer, but only while the saved
 * SoundToggle setting is on.
 */
using System.Media;
using System.Collections.Generic;

using ReallyReallyReallySimpleRoguelike.Properties;

namespace ReallyReallyReallySimpleRoguelike.Managers
{
    /// <summary>
    /// A manager for sounds.
    /// </summary>
    public class SoundManager
    {
        public Dictionary<string, string> Sounds;

        public SoundManager()
        {
            Sounds = new Dictionary<string, string>();
            Sounds.Add("Battle", "Content/Sound/Battle.wav");
            Sounds.Add("Pluck", "Content/Sound/Pluck.wav");
        }

        /// <summary>
        /// Play a sound once by default
        /// </summary>
        public void PlaySound(string sound)
        {
            if (Settings.Default.SoundToggle)
            {
                SoundPlayer sp = new SoundPlayer();

                // An unknown name throws KeyNotFoundException, but only when sound is enabled,
                // because the lookup sits inside the check.
                sp.SoundLocation = Sounds[sound];
                sp.Play();
            }
        }


    }
}
