/*
 * Identifies two sounds by name: Battle is zero and Pluck is one.
 */
namespace RalvaNex
{
    public enum SoundList { Battle, Pluck };
}
