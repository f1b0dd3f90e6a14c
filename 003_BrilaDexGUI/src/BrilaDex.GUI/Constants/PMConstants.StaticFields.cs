using BrilaDex.GUI.Shared.Definitions;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// The PMConstants members the pieces read and no piece holds.
    /// </summary>
    public static partial class PMConstants
    {
        // Set by the static constructor (PMConstants.ToolsAndJogIncrements.cs): 500000, 0, 39, 25.4.
        private static readonly int _maxGcodeLinesCountForReduceVisQuality;

        private static readonly int _minDeviceTagBytesCount;

        private static readonly int _maxDeviceTagBytesCount;

        private static readonly double _inchToMmMultiplier;

        public static int PluginWatchdogCheckInterval
        {
            get { return 1000; }
        }

        /// <summary>
        /// Tells whether a registered module is loaded in the given way.
        /// </summary>
        static bool IsModuleInProperState(ModuleType module, ModuleLoadFlags flags)
        {
            return flags == ModuleLoadFlags.Default && module != ModuleType.None;
        }
    }
}
