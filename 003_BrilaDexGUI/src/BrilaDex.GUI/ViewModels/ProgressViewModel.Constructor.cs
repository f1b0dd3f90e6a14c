using System.Windows;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Views;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ProgressViewModel
    {
        /// <param name="processInfo">Title of the process shown.</param>
        /// <param name="pauseAvailable">Whether the user can cancel it.</param>
        /// <param name="owner">The main window the progress window follows.</param>
        public ProgressViewModel(string processInfo, bool pauseAvailable, Window owner)
        {
            _visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _mainWindow = owner as MainWindow;
            _initialProgressTitle = processInfo;
            ProgressTitle = processInfo;
            _canCancel = pauseAvailable;
            FitWindowToMainWindow();
        }
    }
}
