using System.Windows;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The MainWindowViewModel members MainCore calls. MainWindowViewModel.3.cs (not built yet) holds fuller
    /// ShowServerWarning/ShowClientWarning that go through the notifications list: when it joins the build,
    /// these two are removed from here.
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

        private static void ShowWarning(string message, string captionKey)
        {
            PMExceptionHandler.LogMessage(message, PMExceptionHandler.Level.Warning, captionKey);
            UtilityMethods.RunInDispatcherThread(() => HelperMethods.ShowMessageWindow(message,
                Application.Current.TryFindResource(captionKey) as string, MessageButtons.OK, MessageBoxImage.Warning), null);
        }
    }
}
