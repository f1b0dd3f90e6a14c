namespace BrilaDex.GUI.Shared.Constants
{
    public static partial class SharedConstants
    {
        /// <summary>
        /// The plug-in starter process (PluginStarter.exe in the plug-ins folder), as started and as listed by process name.
        /// </summary>
        public const string PluginStarterName = "PluginStarter";

        /// <summary>
        /// Folder of the plug-ins beside the GUI; the starter sits at its top.
        /// </summary>
        public const string PluginsFolder = "Plugins";

        /// <summary>
        /// Command line of the starter: " -PluginPath "file" -Endpoint "address"".
        /// </summary>
        public const string ArgTemplate = " -{0} ";

        public const string ArgValueTemplate = "\"{0}\"";

        public const string PluginPathArg = "PluginPath";

        public const string EndpointArg = "Endpoint";

        /// <summary>
        /// Milliseconds a plug-in may go without checking in before the host restarts it; the starter checks in three times as often.
        /// </summary>
        public const int HostPollInterval = 10000;
    }
}
