namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// The button a message window was closed with; the values of System.Windows.MessageBoxResult
    /// </summary>
    public enum MessageResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}
