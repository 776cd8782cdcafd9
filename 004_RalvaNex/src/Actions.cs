/*
 * Names the fifteen actions, with North through West as values zero to three.
 */
namespace RalvaNex
{
    public enum Actions { North, South, East, West, Jump, Shoot, Look, Pick, Drop, Wait, Quit, Help, SoundToggle, FollowToggle, ChangeAnimationSpeed }
}
