/*
 * Tab strip positions; Auto is zero, so it is the default value.
 */
namespace BrilaDex.GUI.Enumerations
{
    public enum TabStripPlacement
    {
        Auto,
        Left,
        Top,
        Right,
        Bottom,
    }
}
