using System.IO;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// The PMConstants member the oxyfuel module reads and no piece holds.
    /// </summary>
    public static partial class PMConstants
    {
        /// <summary>
        /// The oxyfuel module's preset library, beside (not in) the plasma one.
        /// </summary>
        public static string ClientOxyfuelPresetLibFileName => ClientConfigRootFolder + Path.DirectorySeparatorChar + "OxyfuelPresets" +
                                         Path.DirectorySeparatorChar + "presets.xml";
    }
}
