namespace BrilaDex.GUI.Core
{
    public partial class PluginManager
    {
        /// <summary>
        /// Closes the plug-in processes when the main window closes.
        /// </summary>
        internal void CloseAllEditors() => Dispose();
    }
}
