namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// How a shortcut drives its control: once on press, or pressed while held and released on release
    /// </summary>
    public enum ShortcutActionType
    {
        None = 0,
        Empty = None,
        Execute = 1,
        KeyPress = Execute,
        Hold = 2,
        KeyDown = Hold,
        PressAndRelease = Hold,
        Released = 3,
        Threshold = 4,
        Wheel = 5,
        MultipleGesture = 6
    }
}
