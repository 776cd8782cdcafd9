namespace DravaNix.Interfaces
{
    /// <summary>This is a interface for the battle. </summary>
    public interface IBattle
    {
        /// <summary>
        /// Battles this instance.
        /// </summary>
        /// <returns>the winner</returns>
        string Fight();
    }
}
