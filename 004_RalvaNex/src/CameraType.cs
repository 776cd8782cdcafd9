/*
 * Two camera kinds, with Square as the default zero value.
 */
namespace RalvaNex
{
    public enum CameraType { Square, Rounded }
}
