namespace RalvaNex.Enums
{

    /// <summary>
    /// All dungeon's layers.
    /// </summary>
    public enum Layers
    {
        /// <summary>
        /// Layers are listed from the base layer upward.
        /// </summary>
        Base,
        BaseEffect,
        Prop,
        Creature,
        Effect,
    }
}
