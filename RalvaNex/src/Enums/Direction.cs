/*
 * Eight compass points plus Wait, which GetDirection returns when no move is pressed.
 */
namespace RalvaNex.Enums
{
    public enum Direction
    {
        N, NE, E, SE, S, SW, W, NW, Wait
    }
}
