using System.Collections.Generic;

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// The log messages of the main window's view model, by the resource names it looks them up under.
    /// </summary>
    public static class GUIResx
    {
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
        {
            { "Resources.Exception.MainWindowVM.ChangePluginsState.pluginInfo", "Plug-in state changed: no plug-in given" },
            { "Resources.Exception.MainWindowVM.ChangePluginsState.Info", "Plug-in state changed before the plug-ins list was filled" },
            { "Resources.Exception.MainWindowVM.ChangePluginTheState.Info", "Plug-in state changed: empty entry in the plug-ins list" },
            { "Resources.Exception.MainWindowVM.MainWindowLoaded", "Main window loading" },
            { "Resources.Exception.MainWindowVM.MainWindowLoaded.Completed", "Main window loaded" }
        };

        public static string GetString(string name)
        {
            string text;
            return Strings.TryGetValue(name, out text) ? text : name;
        }
    }
}
