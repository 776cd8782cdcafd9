/*
 * Four edge names: Top, Bottom, Left and Right, as Panels values.
 */
namespace RalvaNex.Enums
{
    public enum Panels
    {
        Top, Bottom, Left, Right
    }
}
