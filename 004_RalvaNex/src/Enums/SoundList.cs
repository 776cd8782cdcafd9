/*
 * Sound names, passed as their ToString text when a sound is played.
 */
namespace RalvaNex.Enums
{
    public enum SoundList
    {
        Battle,
        Pluck
    }
}
