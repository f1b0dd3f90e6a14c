using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.XmlConfiguration
{
    public partial class XmlConfig
    {
        /// <summary>
        /// The client settings in use (MainWindowViewModel.ClientSettingsUpdated reads their language).
        /// </summary>
        public ClientConfig ClientSettings => _pmControls.ClientSettings;
    }
}
