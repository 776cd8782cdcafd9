namespace DravaNix
{
    /// <summary>This is a interface for the sound manager. </summary>
    public interface ISoundManager
    {
        /// <summary>
        /// This is for adding a sound to the dictionary. 
        /// </summary>
        /// <param name="key">This parameter is the key of the dictionary. </param>
        /// <param name="path">This parameter is the path of the sound. </param>
        void AddSound(string key, string path);

        /// <summary>
        /// Defaults the sound path.
        /// </summary>
        /// <param name="key">This parameter is the key of the dictionary. </param>
        /// <param name="filePath">This parameter is the path of the sound. </param>
        void AddCustomSound(string key, string filePath);

        /// <summary>This is for playing sound. </summary>
        void PlaySound(string sound);
    }
}
