/*
 * Names the commands a player can issue; GameScreen.SetDefaultKeys binds each one to at least one
 * console key.
 */
namespace RalvaNex.Enums
{
    public enum Actions
    {
        North,
        South,
        East,
        West,

        Jump,
        Shoot,

        Look,
        
        Pick,
        Drop,
        Build,
        Trap,
        Open,

        Wait,

        Quit,

        Help,
        SoundToggle,
        FollowToggle,
        ChangeAnimationSpeed,
        ToggleGodMode
    }
}
