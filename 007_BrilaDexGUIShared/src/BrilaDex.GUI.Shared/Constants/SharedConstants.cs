namespace BrilaDex.GUI.Shared.Constants
{
    /// <summary>
    /// Constants shared by the host, its modules and the plugins (partial: each part adds the ones it uses in a file of its own)
    /// </summary>
    public static partial class SharedConstants
    {
        /// <summary>
        /// Name of the temporary application domain the plugins are inspected in
        /// </summary>
        public const string PluginsAppDomainName = "BrilaDexPluginsDomain";

        /// <summary>
        /// Key of the PluginProxyContext passed to and from the plugins application domain
        /// </summary>
        public const string PluginContextKey = "PluginProxyContext";

        /// <summary>
        /// Files searched for plugins
        /// </summary>
        public const string PluginFilter = "*.dll";

        /// <summary>
        /// Class of a plugin assembly, in its root namespace, that implements IPlugin
        /// </summary>
        public const string PluginEntryPointClass = "PluginMain";
    }
}
