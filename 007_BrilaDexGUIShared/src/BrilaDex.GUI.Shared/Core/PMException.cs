using System;

namespace BrilaDex.GUI.Shared.Core
{
    /// <summary>
    /// An error the client reports itself (the oxyfuel preset library passes it to PMExceptionHandler.Error).
    /// </summary>
    public class PMException : Exception
    {
        public PMException(string message) : base(message)
        {
        }
    }

    public partial class PMExceptionHandler
    {
        /// <summary>
        /// Logs an error the client reports (the forms the oxyfuel module calls).
        /// </summary>
        public static void Error(Exception ex, Level level, string category) => Log(ex, level, category);

        public static void HandleException(Exception ex, Level level, string category) => Log(ex, level, category);

        public static void LogException(Exception ex, Level level, string category) => Log(ex, level, category);

        public static void LogException(string message, Level level, string category) => LogMessage(message, level, category);

        public static void Capture(string message, Level level, string category) => LogMessage(message, level, category);
    }
}
