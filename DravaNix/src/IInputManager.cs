namespace DravaNix
{
    /// <summary>
    /// This is a interface for the input manager. 
    /// </summary>
    public interface IInputManager
    {
        /// <summary>
        /// If a key was pushed. 
        /// </summary>
        void ReadKeys();

        /// <summary>
        /// Returns a bool if the key was pushed. 
        /// </summary>
        /// <param name="key">The key to check. </param>
        /// <returns>bool if the key was pushed. </returns>
        bool KeyPush(object key);
    }
}
