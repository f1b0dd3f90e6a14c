using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Models
{
    public partial class SystemSettings
    {
        /// <summary>
        /// Culture name passed to the updater.
        /// </summary>
        public string Culture => DefaultLanguage.Name;

        /// <summary>
        /// Where the paths of a loaded file are linearized.
        /// </summary>
        public LinearizationMode UblGenerationMode { get; set; }
    }
}

namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Where the paths of a loaded file are linearized: by the server, or by the client before sending.
    /// </summary>
    public enum LinearizationMode
    {
        ServerLinearization,
        LocalLinearization
    }
}
