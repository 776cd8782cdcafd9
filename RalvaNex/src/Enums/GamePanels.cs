/*
 * Values index GameScreen.PanelList, so their order must match SetupPanels' list.
 */
namespace RalvaNex.Enums
{
    public enum GamePanels
    {
        Title,
        Message,
        Menu,
        Stats
    }
}
