using GalaSoft.MvvmLight.Ioc;

namespace BrilaDex.GUI.ViewModels
{
    public partial class PluginControlViewModel
    {
        /// <summary>
        /// Language dictionary keys of the plug-in file dialog.
        /// </summary>
        private static class ResourceKeys
        {
            public const string PluginFilesDescription = "PluginFilesDescription";
            public const string UnpluggedFilesDescription = "UnpluggedFilesDescription";
        }

        public PluginControlViewModel()
        {
            staticRef = SimpleIoc.Default.GetInstance<MainWindowViewModel>();
            currentState = SimpleIoc.Default.GetInstance<ClientVisualState>();
        }
    }
}
