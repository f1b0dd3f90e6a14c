using System;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Constants;
using System.Timers;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// ViewModel for the progress window
    /// </summary>
    public partial class ProgressViewModel : ViewModelBase
    {
        /// <summary>
        /// Event handler for the event that occurs when the user cancels the process
        /// </summary>
        public event EventHandler ProcessCancelled;

        /// <summary>
        /// The visual state of the client
        /// </summary>
        private ClientVisualState _visualState;

        /// <summary>
        /// The main window the progress window is fitted to
        /// </summary>
        private MainWindow _mainWindow;

        /// <summary>
        /// The window height
        /// </summary>
        private double _windowHeight;

        /// <summary>
        /// The window width 
        /// </summary>
        private double _windowWidth;

        /// <summary>
        /// The window left
        /// </summary>
        private double _windowLeft;

        /// <summary>
        /// The window top
        /// </summary>
        private double _windowTop;

        /// <summary>
        /// The progress title
        /// </summary>
        private string _progressTitle;
        public string ProgressTitle
        {
            get { return _progressTitle; }
            set
            {
                _progressTitle = value;
                RaisePropertyChanged("ProgressTitle");
            }
        }

        /// <summary>
        /// Gets or sets the current progress in %
        /// </summary>
        /// <value>
        /// The current progress in %
        /// </value>
        private int _currentProgress;
        public int CurrentProgress
        {
            get { return _currentProgress; }
            set
            {
                _currentProgress = value;
                RaisePropertyChanged("CurrentProgress");
                ProgressTitle = _initialProgressTitle + string.Format(" - {0} %", value);
                
                RaisePropertyChanged("IsIndeterminate");
            }
        }

        /// <summary>
        /// The initial title of the progress bar displayed to the user
        /// </summary>
        private string _initialProgressTitle;

        /// <summary>
        /// Indicates if the process can be cancelled
        /// </summary>
        private bool _canCancel;
        public bool CanCancel
        {
            get { return _canCancel; }
        }

        /// <summary>
        /// Indicates that the process was cancelled
        /// </summary>
        private bool _cancelled;
        public bool Cancelled
        {
            get { return _cancelled; }
        }

        /// <summary>
        /// command allowing cancelling the process
        /// </summary>
        private ICommand _processCancelCommand;
        public ICommand ProcessCancelCommand
        {
            get
            {
                return _processCancelCommand ??
                    (_processCancelCommand = new RelayCommand(() => this.ProcessCancel(), () => CanCancel));
            }
        }

        /// <summary>
        /// Gets or sets the height of the window.
        /// </summary>
        /// <value>
        /// The height of the window.
        /// </value>
        public double WindowHeight
        {
            get { return _windowHeight; }
            set
            {
                _windowHeight = value;
                RaisePropertyChanged("WindowHeight");
            }
        }

        /// <summary>
        /// Gets or sets the width of the window.
        /// </summary>
        /// <value>
        /// The width of the window.
        /// </value>
        public double WindowWidth
        {
            get { return _windowWidth; }
            set
            {
                _windowWidth = value;
                RaisePropertyChanged("WindowWidth");
            }
        }


        /// <summary>
        /// Gets or sets  the window left position
        /// </summary>
        /// <value>
        /// The window left position
        /// </value>
        public double WindowLeft
        {
            get { return _windowLeft; }
            set
            {
                _windowLeft = value;
                RaisePropertyChanged("WindowLeft");
            }
        }

        /// <summary>
        /// Gets or sets  the window top position
        /// </summary>
        /// <value>
        /// The window top position
        /// </value>
        public double WindowTop
        {
            get { return _windowTop; }
            set
            {
                _windowTop = value;
                RaisePropertyChanged("WindowTop");
            }
        }

        /// <summary>
        /// Processes the cancel.
        /// </summary>
        private void ProcessCancel()
        {
            if (CanCancel)
            {
                _cancelled = true;

                OnProcessCancelled();
            }
        }

        /// <summary>
        /// Called when the process is cancelled
        /// </summary>
        protected void OnProcessCancelled()
        {
            if (ProcessCancelled != null)
            {
                ProcessCancelled(this, new EventArgs());
            }
        }

        /// <summary>
        /// Occurs when the timer ticks.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            FitWindowToMainWindow();
        }

        /// <summary>
        /// Occurs when the window is moved.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void mainWindow_LocationChanged(object sender, EventArgs e)
        {
            FitWindowToMainWindow();
        }

        /// <summary>
        /// Fits the window to main window.
        /// </summary>
        private void FitWindowToMainWindow()
        {

            BrilaDex.GUI.Shared.Helpers.WINDOWINFO mainWindowInfo = this._mainWindow.GetWindowInfo();

            WindowHeight = mainWindowInfo.rcClient.Height *
                PMConstants.ProgressWindowHeightMultiplier;

            WindowWidth = mainWindowInfo.rcClient.Width *
                PMConstants.ProgressWindowWidthMultiplier;

            WindowLeft = (mainWindowInfo.rcClient.Left + 
                mainWindowInfo.rcClient.Width * 
                (1 - PMConstants.ProgressWindowWidthMultiplier) / 2) * 
                _visualState.DpiScaleX;

            WindowTop = (mainWindowInfo.rcClient.Top + 
                mainWindowInfo.rcClient.Height * 
                (1 - PMConstants.ProgressWindowHeightMultiplier) / 2) *
                _visualState.DpiScaleY;
        }
    }
}
