namespace BrilaDex.GUI.Shared.Core
{
    public partial class PMExceptionHandler
    {
        /// <summary>
        /// Logs a message (the form the settings view model calls).
        /// </summary>
        public static void Handle(string message, Level level = Level.Info, string category = "") => LogMessage(message, level, category);
    }
}

namespace BrilaDex.GUI.Shared.Helpers
{
    using BrilaDex.GUI.Shared.Core;

    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Logs this message.
        /// </summary>
        public static void Log(this string message, PMExceptionHandler.Level level, string category) => PMExceptionHandler.LogMessage(message, level, category);
    }
}
