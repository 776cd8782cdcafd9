/*
 * Names the two sounds, Battle and Pluck, that screens ask to play.
 */
namespace ReallyReallyReallySimpleRoguelike.Managers
{
    public enum SoundList
    {
        Battle,
        Pluck
    }
}
