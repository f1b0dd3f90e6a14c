namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Buttons of a message window; the values of System.Windows.MessageBoxButton, plus Continue/Quit
    /// </summary>
    public enum MessageButtons
    {
        OK = 0,
        Ok = OK,
        OKCancel = 1,
        YesNo = 4,
        ContinueQuit = 5
    }
}
