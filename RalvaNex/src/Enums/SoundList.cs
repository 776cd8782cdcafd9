/*
 * Sound names; callers pass a value's ToString(), such as Pluck, to PlaySound.
 */
namespace RalvaNex.Enums
{
    public enum SoundList
    {
        Battle,
        Pluck
    }
}
