namespace RalvaNex.Enums
{
    /// <summary>
    /// Camera's type.
    /// </summary>
    public enum CameraType
    {
        /// <summary>
        /// Shape of the visible area around the player.
        /// </summary>
        Square,
        Rounded,
    }
}
