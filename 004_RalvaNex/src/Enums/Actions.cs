/*
 * Lists the commands a player can issue, grouped into in-game actions and system actions.
 */
namespace RalvaNex.Enums
{
    public enum Actions
    {
        #region Available Actions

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

        #endregion

        #region System Actions

        /// <summary>
        /// System actions are toggles and settings, kept in their own region.
        /// </summary>
        SoundToggle,
        FollowToggle,
        ChangeAnimationSpeed,
        ToggleGodMode

        #endregion
    }
}
