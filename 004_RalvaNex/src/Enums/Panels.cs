namespace RalvaNex.Enums
{
    /// <summary>
    /// The four panels in the game.
    /// </summary>
    public enum Panels
    {
        /// <summary>
        /// The small panel on top.
        /// </summary>
        Top = 0,
        /// <summary>
        /// The large bottom panel.
        /// </summary>
        Bottom = 1,
        /// <summary>
        /// The left panel.
        /// </summary>
        Left = 2,
        /// <summary>
        /// The right panel.
        /// </summary>
        Right = 3
    }
}
