namespace DravaNix
{
    /// <summary>This is a interface for the screens. </summary>
    public interface IScreen
    {
        /// <summary>This is for scene drawing. </summary>
        void Show();

        /// <summary>Clears the renderer. </summary>
        void Clear();

        /// <summary>
        /// This is for resetting the stopwatch.
        /// And clearing and renderering the screen after the time is reached. 
        /// </summary>
        void WaitKey();        
    }
}
