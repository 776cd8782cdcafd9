using System.Drawing;
using RalvaNex.Enums;
namespace RalvaNex.Entities.Props
{
    /// <summary>
    /// Represents a fireball firing in a particular direction with
    /// a specific range.
    /// </summary>
    public class Fireball : Prop
    {
        #region Constructors
        public Fireball(Point position, Direction direction)
            : base("o", System.ConsoleColor.Magenta, position)
        {
            Direction = direction;
            // The fireball isn't active until the spell is cast
            Active = false;
        }
        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Resets the fireball. Only called when the spell is cast.
        /// </summary>
        public void Reset()
        {
            // Reset the range
            range = 3;
            Active = true;
        }
        #endregion Public Methods

        #region Properties
        public Direction Direction;
        /// <summary>
        /// Reset puts range back to 3, so change both places together.
        /// </summary>
        public int range = 3;
        #endregion Properties
    }
}
