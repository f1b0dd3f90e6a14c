/*
 * Handles the main window's UI events: resize debouncing, control-value notifications, connection
 * changes, file actions, messages and the settings and tool-table dialogs. Changed control IDs
 * arrive as a set and are turned into property-change notifications through the boundControls map,
 * which SetBoundControls fills. Work that touches bound state or other view models is moved onto
 * the UI dispatcher first. The settings dialog wires MainCore, the configuration view model and
 * the active module together while it is open, and removes that wiring once the modal dialog
 * returns.
 */
namespace BrilaDex.GUI.ViewModels
{
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Abstract;
    using BrilaDex.GUI.Constants;
    using BrilaDex.GUI.Core;
    using BrilaDex.GUI.Helpers;
    using BrilaDex.GUI.Models;
    using BrilaDex.GUI.Persistence;
    using BrilaDex.GUI.Properties;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Helpers;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.GUI.Views;
    using System;
    using System.Collections.Generic;
    using System.Timers;
    using System.Windows;
    using System.Windows.Threading;
    using CompositeID = BrilaDex.GUI.Shared.Models.CompositeID;
    using MessageBoxButton = BrilaDex.GUI.Shared.Enumerations.MessageButtons;
    using MessageBoxResult = BrilaDex.GUI.Shared.Enumerations.MessageResult;

    public partial class MainWindowViewModel : GalaSoft.MvvmLight.ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        /// <summary>
        /// Restarting the timer on every size change means the visual-state update runs only after
        /// resizing pauses for a full timer interval. Each burst of size events ends in one update
        /// rather than one per event.
        /// </summary>
        public void StartResizeTimer(object sender, SizeChangedEventArgs e)
        {
            this.resizeTimer.Stop();
            this.resizeTimer.Start();
            // Child windows are hidden while the main window is being resized. Nothing in this
            // handler shows them again.
            this.HideChildWindows();
        }

        private void HideChildWindows()
        {
            // Collapses each visible window except the main one. Windows that are already hidden
            // are left unchanged.
            foreach (Window wind in Application.Current.Windows)
            {
                if (wind != Application.Current.MainWindow && wind.IsVisible)
                {
                    wind.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void OnSizeTimerTimer(object sender, System.EventArgs e)
        {
            // Stopping the timer first makes each restart end in a single update, not a repeating
            // one.
            this.resizeTimer.Stop();

            this.pmVisualState.UpdateWindowVisualState((Window)Application.Current.MainWindow);
        }

        /// <summary>
        /// Maps each control ID to the view-model properties that display it.
        /// OnControlsValuesChanged reads this map. One ID can refresh several properties, and
        /// several IDs can share one property: all three machine axes feed MachinePosition.
        /// </summary>
        private void SetBoundControls()
        {
            this.boundControls.Add(CompositeID.MachinePosX, new string[] { "MachinePosition" });
            this.boundControls.Add(CompositeID.MachinePosY, new string[] { "MachinePosition" });
            this.boundControls.Add(CompositeID.MachinePosZ, new string[] { "MachinePosition" });
            this.boundControls.Add(CompositeID.ReferencePosX, new string[] { "ReferencePosition" });
            this.boundControls.Add(CompositeID.ReferencePosY, new string[] { "ReferencePosition" });
            this.boundControls.Add(CompositeID.ReferencePosZ, new string[] { "ReferencePosition" });
            this.boundControls.Add(CompositeID.ProbePosX, new string[] { "ProbePosition" });
            this.boundControls.Add(CompositeID.ProbePosY, new string[] { "ProbePosition" });
            this.boundControls.Add(CompositeID.ProgramName, new string[] { "ProgramName" });
            this.boundControls.Add(CompositeID.ProgramLine, new string[] { "ModalProgramLine", "ProgramLines" });
            this.boundControls.Add(CompositeID.FeedrateOverride, new string[] { "FeedrateOverride" });
            this.boundControls.Add(CompositeID.ToolNumber, new string[] { "ToolNumberButton" });
            this.boundControls.Add(CompositeID.BtnCalculateTime, new string[] { "BtnCalculateTimeEnabled" });
            this.boundControls.Add(CompositeID.ExecutedGCodeLine, new string[] { "ExecutedPGMLine" });
        }

        /// <summary>
        /// Nothing happens while the button is disabled. Otherwise it publishes a control action
        /// for the button with value 1 and no text, then marks the button state as pressed.
        /// </summary>
        private void BtnCalculateTimeAction()
        {
            if (this.BtnCalculateTimeEnabled)
            {
                this.OnControlActionDone(new ControlAction(CompositeID.BtnCalculateTime, 1, string.Empty, CMDModifiers.None));
                this.BtnCalculateTimeState = true;
            }
        }

        private void MainForm_ActionDone(object sender, EventArgs<StrValAction> action)
        {
            // Invoke runs the switch synchronously on the UI thread, so the caller waits until the
            // file operation has been started. Action codes that match none of the three cases are
            // ignored.
            App.Current.Dispatcher.Invoke(new Action(() =>
            {
                switch ((UserActionEnum)action.Data.Action)
                {
                    case UserActionEnum.LoadPGMFile:
                        BrilaDex.GUI.Core.MainCore.Instance.OpenFile(action.Data.Value);
                        break;
                    case UserActionEnum.OpenADXFile:
                        MainCore.Instance.OpenADXFile(action.Data.Value);
                        break;
                    case UserActionEnum.SaveADXFile:
                        // The ADX items saved are the ones stored under the currently open file in
                        // FileOperations.
                        MainCore.Instance.SaveADXFileAsync(action.Data.Value, FileOperations.Instance.ADXFileItems[FileOperations.Instance.CurrentFile]);
                        break;
                }
            }));
        }

        private void UpdateServerLogs()
        {
            // The lock serializes removal of the oldest log entry. The two property notifications
            // are queued onto the dispatcher so that bound views refresh on the UI thread.
            lock (this.lockObj)
            {
                this.ServerLogs.RemoveFirst();

                UtilityMethods.RunInDispatcherThread(() =>
                {
                    RaisePropertyChanged("SortableLogItems");
                    RaisePropertyChanged("LogItems");
                });
            }
        }

        #region Show Messages

        /// <summary>
        /// Errors appear as a modal OK message box with a localized caption. Warnings go to the
        /// notification list instead.
        /// </summary>
        public void ShowServerError(string message, MessageBoxImage image = MessageBoxImage.Error)
        {
            BrilaDex.GUI.Core.MainCore.Instance.handler.ShowMessage(message, this.LanguageDict["ServerErrorCaption"] as string, MessageBoxButton.OK, image);
        }

        public void ShowServerWarning(string message)
        {
            // Warnings are dropped entirely when notifications are hidden. They are not queued for
            // later.
            if (!this.hideNotifications)
            {
                this.AddNotification(new Notification { Title = this.LanguageDict["ServerWarningCaption"] as string, Message = message });
            }
        }

        public void ShowClientWarning(string message)
        {
            if (!this.hideNotifications)
            {
                this.AddNotification(new Notification { Title = this.LanguageDict["ClientWarningCaption"] as string, Message = message });
            }
        }

        private void AddNotification(Notification notification)
        {
            // The NotificationsViewModel instance from the IoC container is updated on the
            // dispatcher thread, whichever thread raised the warning.
            UtilityMethods.RunInDispatcherThread(new System.Action(delegate
            {
                SimpleIoc.Default.GetInstance<NotificationsViewModel>().AddNotification(notification);
            }));
        }

        #endregion Show Messages

        #region Public Methods

        private void OnControlsValuesChanged(object sender, EventArgs<HashSet<CompositeID>> e)
        {
            // For each bound ID found in the changed set, every mapped property is raised. If X, Y
            // and Z all change, MachinePosition is raised three times, and a ProgramLine change
            // raises both ModalProgramLine and ProgramLines.
            foreach (var item in this.boundControls.Keys)
            {
                if (e.Data.Contains(item))
                {
                    int count = this.boundControls[item].Length;
                    for (int i = 0; i < count; i++)
                    {
                        this.RaisePropertyChanged(this.boundControls[item][i]);
                    }
                }
            }

            // Raise this event even if the value hasn't changed
            this.RaisePropertyChanged("MachineConnected");
            this.RaisePropertyChanged("LatheSymbolVis");
        }

        #endregion Public Methods

        #region Event Handlers

        private void ControlsAvailableEventHandler(object sender, EventArgs<bool> e)
        {
            // Losing the controls also closes any loaded file. Connected is raised in both cases.
            if (e.Data)
            {
                this.pmControls.Available = true;
            }
            else
            {
                this.pmControls.Available = false;

                if (FileOperations.Instance.FileLoaded)
                {
                    MainCore.Instance.CloseCurrentFile();
                }
            }

            this.RaisePropertyChanged("Connected");
        }

        private void NotificationClickedEventHandler()
        {
        }

        public void ShowSettings()
        {
            Window owner = Application.Current.MainWindow;

            // SettingsViewModel is registered only when absent and unregistered at the end. As a
            // result, each opening of the dialog starts with a fresh registration.
            if (!SimpleIoc.Default.IsRegistered<SettingsViewModel>())
            {
                SimpleIoc.Default.Register<SettingsViewModel>();
            }

            SettingsViewModel shared = SimpleIoc.Default.GetInstance<SettingsViewModel>();
            ConfigurationDataViewModel configuration = SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();

            // These registrations and subscriptions exist only while the dialog is open. Each one
            // is undone after ShowDialog returns, so repeated openings do not stack duplicate
            // handlers.
            MainCore.Instance.RegisterControlActionEventPublisher(shared);
            MainCore.Instance.RegisterControlsUpdatedEventSubscriber(shared);
            configuration.SettingsUpdated += shared.SettingsUpdatedEventHandler;
            configuration.DeviceConnectionStateChanged += shared.DeviceConnectionStateChangedEventHandler;
            configuration.ServerAddressEntered += MainCore.Instance.ServerAddressEnteredEventHandler;

            IModule module = SimpleIoc.Default.GetInstance<ModuleManager>().GetModule();

            // When the module manager returns no module, the module settings events are neither
            // subscribed nor unsubscribed.
            if (module != null)
            {
                module.ModuleSettingsUpdated += shared.SettingsUpdatedEventHandler;
                module.ModuleSettingsUpdated += this.ModuleSettingsUpdatedEventHandler;
            }

            OsInterop.WindowInfo ownerInfo = OsInterop.GetWindowInfo(owner);
            double scaleX = this.pmVisualState.DpiScaleX;
            double scaleY = this.pmVisualState.DpiScaleY;
            // The dialog's starting size is a fraction of the owner window scaled by DPI and
            // rounded. That size is also its minimum, and the owner's scaled size is its maximum.
            double height = Math.Round(ownerInfo.rcWindow.Height * PMConstants.SettingsWindowHeightMult * scaleY);
            double width = Math.Round(ownerInfo.rcWindow.Width * PMConstants.SettingsWindowWidthMult * scaleY);

            SettingsView screen = new SettingsView
            {
                Owner = owner,
                DataContext = configuration,
                ShowInTaskbar = false,
                Width = width,
                Height = height,
                MinWidth = width,
                MinHeight = height,
                MaxWidth = ownerInfo.rcWindow.Width * scaleX,
                MaxHeight = ownerInfo.rcWindow.Height * scaleY,
                ResizeMode = ResizeMode.CanResize
            };

            this.pmVisualState.SettingsAreOpen = true;
            // ShowDialog blocks until the dialog closes, so SettingsAreOpen stays true for exactly
            // the time the dialog is shown.
            screen.ShowDialog();
            this.pmVisualState.SettingsAreOpen = false;

            configuration.ServerAddressEntered -= MainCore.Instance.ServerAddressEnteredEventHandler;
            configuration.SettingsUpdated -= shared.SettingsUpdatedEventHandler;
            configuration.DeviceConnectionStateChanged -= shared.DeviceConnectionStateChangedEventHandler;

            if (module != null)
            {
                module.ModuleSettingsUpdated -= shared.SettingsUpdatedEventHandler;
                module.ModuleSettingsUpdated -= this.ModuleSettingsUpdatedEventHandler;
            }

            MainCore.Instance.UnregisterControlActionEventPublisher(shared);
            MainCore.Instance.UnregisterControlsUpdatedEventSubscriber(shared);
            SimpleIoc.Default.Unregister<SettingsViewModel>();
        }

        /// <summary>
        /// Opens the tool table as a modal child of the main window, sized from the owner window
        /// and DPI scale and clamped to fixed maximums. CloseTrigger is reset first so that the
        /// shared view model starts in an open state.
        /// </summary>
        private void ShowToolTable()
        {
            ToolTableViewModel ttvm = SimpleIoc.Default.GetInstance<ToolTableViewModel>();
            ttvm.CloseTrigger = false;
            ToolTableView ttw = new ToolTableView();

            Window owner = Application.Current.MainWindow;
            ttw.Owner = owner;
            ttw.DataContext = ttvm;

            OsInterop.WindowInfo ownerInfo = OsInterop.GetWindowInfo(owner);
            double scaleX = this.pmVisualState.DpiScaleX;
            double scaleY = this.pmVisualState.DpiScaleY;
            double height = ownerInfo.rcWindow.Height * PMConstants.ToolTableWindowHeightMultiplier * scaleY;
            double width = ownerInfo.rcWindow.Width * PMConstants.ToolTableWindowWidthMultiplier * scaleX;

            // Height is capped. For example, if owner height times multiplier times scale comes to
            // 900 and the maximum times scale is 800, both Height and MaxHeight become 800; at 700
            // they would both be 700. The window therefore cannot grow beyond its starting height.
            if (height > PMConstants.MaxToolTableWindowHeight * scaleY)
            {
                ttw.Height = PMConstants.MaxToolTableWindowHeight * scaleY;
                ttw.MaxHeight = PMConstants.MaxToolTableWindowHeight * scaleY;
            }
            else
            {
                ttw.Height = height;
                ttw.MaxHeight = height;
            }

            // Width follows the same clamp as height, using the X scale.
            if (width > PMConstants.MaxToolTableWindowWidth * scaleX)
            {
                ttw.Width = PMConstants.MaxToolTableWindowWidth * scaleX;
                ttw.MaxWidth = PMConstants.MaxToolTableWindowWidth * scaleX;
            }
            else
            {
                ttw.Width = width;
                ttw.MaxWidth = width;
            }

            // ChildWindowOpened is true only while the modal tool table is showing.
            this.pmVisualState.ChildWindowOpened = true;
            ttw.ShowDialog();
            this.pmVisualState.ChildWindowOpened = false;

            // Clearing DataContext and Owner detaches the closed window from the shared view model
            // and from the main window.
            ttw.DataContext = null;
            ttw.Owner = null;
            ttw = null;
        }

        #endregion Event Handlers
    }
}
