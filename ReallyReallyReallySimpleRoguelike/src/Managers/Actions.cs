/*
 * Names the commands a player can give: moving, jumping and shooting in four directions, picking
 * up, dropping, waiting, quitting, help, and toggles for sound and following.
 */
namespace ReallyReallyReallySimpleRoguelike.Managers
{
    public enum Actions
    {
        //Player
        North,
        South,
        East,
        West,
        //Jump
        JumpNorth,
        JumpSouth,
        JumpEast,
        JumpWest,
        //Shoot
        ShootNorth,
        ShootSouth,
        ShootEast,
        ShootWest,
        //Other
        Pick,
        Drop,
        Wait,
        Quit,
        Help,
        SoundToggle,
        FollowToggle
    }
}
