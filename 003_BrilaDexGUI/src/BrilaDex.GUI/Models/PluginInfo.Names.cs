namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// The names MainWindowViewModel.UpdatePluginInfosLanguage gives the plug-in's shown name and description.
    /// </summary>
    public partial class PluginInfo
    {
        public string FullName
        {
            get { return UserFriendlyName; }
            set { UserFriendlyName = value; }
        }

        public string Location
        {
            get { return UserFriendlyDescription; }
            set { UserFriendlyDescription = value; }
        }
    }
}
