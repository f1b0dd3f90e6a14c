namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Opening file processing stage.
    /// </summary>
    public enum FileOpeningStage
    {
        /// <summary>
        /// Default is 0, so an unset field reads as Default.
        /// </summary>
        Default,
        Loading,
        Processing
    }
}
