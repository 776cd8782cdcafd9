/*
 * Up, Down or Unknown as the direction of a stair.
 */
namespace RalvaNex.Enums
{
    public enum StairDirection
    {
        Up,
        Down,
        Unknown
    }
}
