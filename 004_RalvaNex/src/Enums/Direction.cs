/*
 * Compass directions numbered clockwise from N = 0 to NW = 7; Wait is 8.
 */
namespace RalvaNex.Enums
{
    /// <summary>
    /// Object's direction.
    /// </summary>
    public enum Direction
    {
        N = 0,
        NE = 1,
        E = 2,
        SE = 3,
        S = 4,
        SW = 5,
        W = 6,
        NW = 7,
        Wait = 8
    }
}
