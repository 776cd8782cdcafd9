/*
 * Two camera shapes, Square and Rounded, as selectable values.
 */
namespace RalvaNex.Enums
{
    public enum CameraType
    {
        Square, 
        Rounded
    }
}
