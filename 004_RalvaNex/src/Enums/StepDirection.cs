namespace RalvaNex.Enums
{
    /// <summary>
    /// Stair's direction.
    /// </summary>
    public enum StepDirection
    {
        Up = 0,
        Down = 1,
        /// <summary>
        /// Unknown marks a stair whose direction is not known.
        /// </summary>
        Unknown = 2
    }
}
