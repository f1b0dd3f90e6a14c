namespace BrilaDex.GUI.Shared.Core
{
    public partial class PMExceptionHandler
    {
        /// <summary>
        /// Logs a message (the form the main window's view model calls).
        /// </summary>
        public static void ExceptionHandler(string message, Level level) => LogMessage(message, level);
    }
}
