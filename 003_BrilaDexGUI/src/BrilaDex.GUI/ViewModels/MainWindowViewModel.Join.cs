using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using Ionic.Zip;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.XmlConfiguration;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The MainWindowViewModel members MainCore, App and the settings/plug-in/notification view models call.
    /// Stop-gaps until the pieces that hold fuller ones join the build (then removed from here):
    /// ShowServerWarning/ShowClientWarning/ShowServerError (MainWindowViewModel.3.cs, through the notifications list),
    /// IsLogsWindowOpen (MainWindowViewModel.2.cs), MainWindowClosing (MainWindowViewModel.4.cs, asks the exit option in CloseView).
    /// </summary>
    public partial class MainWindowViewModel
    {
        private Visibility _fileOperationLEDVisibility = Visibility.Hidden;

        /// <summary>
        /// Visibility of the file loading/processing indicator.
        /// </summary>
        public Visibility FileOperationLEDVisibility
        {
            get { return _fileOperationLEDVisibility; }
            set
            {
                _fileOperationLEDVisibility = value;
                RaisePropertyChanged(nameof(FileOperationLEDVisibility));
            }
        }

        public void ShowServerWarning(string message) => ShowWarning(message, "ServerWarningCaption");

        public void ShowClientWarning(string message) => ShowWarning(message, "ClientWarningCaption");

        public void ShowServerError(string message, MessageBoxImage image = MessageBoxImage.Error) => ShowWarning(message, "ServerErrorCaption", image);

        private static void ShowWarning(string message, string captionKey, MessageBoxImage image = MessageBoxImage.Warning)
        {
            PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Warning, captionKey);
            UtilityMethods.RunInDispatcherThread(() => HelperMethods.ShowMessageWindow(message,
                Application.Current.TryFindResource(captionKey) as string, MessageButtons.OK, image), null);
        }

        private bool _isLogsWindowOpen;

        public bool IsLogsWindowOpen
        {
            get { return _isLogsWindowOpen; }
            set
            {
                _isLogsWindowOpen = value;
                RaisePropertyChanged(nameof(IsLogsWindowOpen));
            }
        }

        /// <summary>
        /// Saves the client settings when the main window closes.
        /// </summary>
        public void MainWindowClosing(object sender, CancelEventArgs e)
        {
            var controls = SimpleIoc.Default.GetInstance<PmControls>();
            SimpleIoc.Default.GetInstance<XmlConfig>().SaveClientSettings(controls.ClientSettings);
        }

        /// <summary>
        /// Starts or stops each plug-in as the plug-ins window left it active.
        /// </summary>
        internal void ApplyPluginsState()
        {
            if (PluginsInfo == null)
                return;
            var pluginManager = SimpleIoc.Default.GetInstance<PluginManager>();
            foreach (var plugin in PluginsInfo)
                pluginManager.ChangePluginState(plugin);
        }

        /// <summary>
        /// Installs a plug-in package (.plug, a zip archive) into the plug-ins folder and looks for plug-ins again.
        /// </summary>
        internal void PluginInstallRequested(string pluginFile)
        {
            var pluginsFolder = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PMConstants.PluginsPath);
            using (var package = ZipFile.Read(pluginFile))
                package.ExtractAll(pluginsFolder, ExtractExistingFileAction.OverwriteSilently);
            UtilityMethods.StartNewTask(() => SimpleIoc.Default.GetInstance<PluginManager>().LookForPlugins(), null);
        }
    }
}
