namespace RalvaNex.Enums
{
    /// <summary>
    /// Text alignment.
    /// </summary>
    public enum TextAlignment
    {
        /// <summary>
        /// One line at specified position.
        /// </summary>
        Single,
        /// <summary>
        /// Centrered. Takes whole line, no need to specify position.
        /// </summary>
        Center,
        /// <summary>
        /// Multiline text. Text will be split into multiple lines regarding line break (\n).
        /// </summary>
        Multi
    }
}
