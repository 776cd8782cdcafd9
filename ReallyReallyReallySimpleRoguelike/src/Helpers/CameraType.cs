/*
 * Lists the two camera kinds a value can take: Square or Rounded.
 */
namespace ReallyReallyReallySimpleRoguelike.Helpers
{
    public enum CameraType
    {
        Square,
        Rounded
    }
}
