namespace BrilaDex.GUI.Models
{
    public partial class ClientConfig
    {
        /// <summary>
        /// The language settings (SystemSettings.Culture) as MainWindowViewModel.ClientSettingsUpdated names them.
        /// </summary>
        public SystemSettings CurrentLanguage => System;
    }
}
