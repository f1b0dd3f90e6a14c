using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// Represents view model of main window.
    /// </summary>
    public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        /// <summary>
        /// Gets device information of current device (e.g. 8088,2145 [MyComputer])
        /// </summary>
        public string CurDeviceInfo
        {
            get
            {
                if (Shell.CurrentDevice != null) return Shell.CurrentDevice.DisplayNameShort;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets device information of current device (e.g. 8088,2145 [MyComputer])
        /// </summary>
        public string CurTHCDeviceInfo
        {
            get
            {
                if (Shell.CurrentThcDevice != null) return Shell.CurrentThcDevice.DisplayNameShort;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value that represents whether log window is open.
        /// </summary>
        public bool IsLogsWindowOpen
        {
            get => _isLogsWindowOpen; set
            {
                if (_isLogsWindowOpen != value)
                {
                    _isLogsWindowOpen = value;
                    RaisePropertyChanged("IsLogsWindowOpen");
                }
            }
        }

        /// <summary>
        /// Gets server information of current server (e.g. 8099,admin@127.0.0.1)
        /// </summary>
        public string CurServerInfo
        {
            get
            {
                return Shell.GetStringValue(SDatabase.ControlInfo.DeviceComConServerInfo);
            }
        }

        /// <summary>
        /// Gets window title of main window.
        /// </summary>
        public string MainWindowTitle
        {
            get
            {
                if (_appVersion != string.Empty)
                {
                    return string.Concat((AboutViewModel.Title as string), " ", _appVersion, " (", ClientBitnessString, ", ", ClientRunAsAdministator, ")");
                }
                else
                {
                    return (AboutViewModel.Title as string) + " " + ClientRunAsAdministator;
                }
            }
            set
            {
                RaisePropertyChanged("MainWindowTitle");
            }
        }
        
        /// <summary>
        /// Gets string value indicating whether current process is 64 bit.
        /// </summary>
        public string ClientBitnessString
        {
            get
            {
                return UtilityMethods.Is64BitProcess() ? "x64" : "x32";
            }
            set
            {
                RaisePropertyChanged("ClientBitnessString");
            }
        }

        /// <summary>
        /// Gets string value indicating whether current process is running as administrator.
        /// </summary>
        public string ClientRunAsAdministator
        {
            get
            {
                return UtilityMethods.IsAdministrator() ? "instance" + " " + AboutViewModel.Title as string  : "";

            }
            set
            {
                RaisePropertyChanged("ClientRunAsAdministator");
            }
        }

        /// <summary>
        /// Gets a boolean value that indicates whether "calculation of estimated time" is active.
        /// </summary>
        public bool BtnCalculateTimeState
        {
            get
            {
                return Shell.IsActive(SDatabase.ControlInfo.BtnTimeToCompute);
            }
            set
            {
                RaisePropertyChanged("BtnCalculateTimeState");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the calculate time button is enabled.
        /// </summary>
        public bool BtnCalculateTimeEnabled
        {
            get
            {
                return Shell.IsEnabled(SDatabase.ControlInfo.BtnTimeToCompute);
            }
        }

        /// <summary>
        /// Gets string format of "TimeToComplete" property.
        /// </summary>
        public string TimeToComplete
        {
            get
            {
                return ((PlanningTime)Shell.GetValue(SDatabase.ControlInfo.TxtTimeToComplete)).ToString(@"d\.hh\:mm\:ss");
            }
        }

        /// <summary>
        /// Gets string format of "TimeElapsed" property.
        /// </summary>
        public string TimeElapsed
        {
            get
            {
                return ((PlanningTime)Shell.GetValue(SDatabase.ControlInfo.TxtElapsedTime)).ToString(@"d\.hh\:mm\:ss");
            }
        }

        /// <summary>
        /// Gets string format of "CurrentModalState" property.
        /// </summary>
        public string CurrentModalState
        {
            get
            {
                return Shell.GetStringValue(SDatabase.ControlInfo.LabCurrentModalState);
            }
        }
     
        /// <summary>
        /// Gets or sets logs on main window.
        /// </summary>
        public LinkedList<ServerLogItem> ServerLogs
        {
            get => serverLogs;
            set
            {
                if (value != null)
                {
                    if (ReferenceEquals(serverLogsView, value) == false)
                    {
                        serverLogs = value;
                        serverLogsView = CollectionViewSource.GetDefaultView(serverLogs);
                    }
                }
            }
        }

        /// <summary>
        /// Gets server logs collection view.
        /// </summary>
        public ICollectionView ServerLogsView => serverLogsView;

        /// <summary>
        /// Gets resize timer.
        /// </summary>
        public DispatcherTimer ResizeTimer => _resizeTimer;

        #region Commands.

        /// <summary>
        /// Gets the binding command related to select theme.
        /// </summary>
        public ICommand SelectThemeCommand
        {
            get
            {
                return _selectThemeCommand ??
                    (_selectThemeCommand = new RelayCommand(ExecuteSelectThemeCommand));
            }
        }

        /// <summary>
        /// Gets the binding command related to show settings view.
        /// </summary>
        public ICommand ShowSettingsCommand
        {
            get
            {
                return _showSettingsCommand ??
                    (_showSettingsCommand = new RelayCommand(ShowSettings));
            }
        }

        /// <summary>
        /// Gets the binding command related to show tool center.
        /// </summary>
        public ICommand ShowToolTableCommand
        {
            get
            {
                return _showToolTableCommand ??
                    (_showToolTableCommand = new RelayCommand(ShowToolTableModuleDialog));
            }
        }

        /// <summary>
        /// Gets show access control command.
        /// </summary>
        public ICommand ShowAccessControlCmd
        {
            get
            {
                return _showAccessControlCmd ??
                    (_showAccessControlCmd = new RelayCommand(ShowAccessControl));
            }
        }

        /// <summary>
        /// Gets the binding command related to cleear server logs.
        /// </summary>
        public ICommand ClearServerLogsCommand
        {
            get
            {
                return _clearServerLogsCommand ??
                    (_clearServerLogsCommand = new RelayCommand(ClearServerLogs));
            }
        }

        /// <summary>
        /// Gets the binding command related to calculations of estimated time.
        /// </summary>
        public ICommand CalculateTimeCommand
        {
            get
            {
                return _calculateTimeCommand ??
                    (_calculateTimeCommand = new RelayCommand(UpdateTimeCalculationState));
            }
        }

        /// <summary>
        /// Gets the binding command related to close application.
        /// </summary>
        public ICommand CloseMainWindowCommand
        {
            get
            {
                return _closeMainWindowCommand ??
                    (_closeMainWindowCommand = new RelayCommand(CloseMainWindow));
            }
        }

        /// <summary>
        /// Gets the binding command related to mouse down.
        /// </summary>
        public ICommand HandleBackgroundMouseDownCommand
        {
            get
            {
                return _handleBackgroundMouseDownCommand ??
                    (_handleBackgroundMouseDownCommand = new RelayCommand<FrameworkElement>(HandleBackgroundMouseDown));
            }
        }

        /// <summary>
        /// Gets the binding command related to window loaded event.
        /// </summary>
        public ICommand MainWindowLoadedCommand
        {
            get
            {
                return _mainWindowLoadedCommand ??
                    (_mainWindowLoadedCommand = new RelayCommand<RoutedEventArgs>(MainWindowLoaded));
            }
        }

        /// <summary>
        /// Gets the binding command related to window activated event.
        /// </summary>
        public ICommand MainWindowActivatedCommand
        {
            get
            {
                return _mainWindowActivatedCommand ??
                    (_mainWindowActivatedCommand = new RelayCommand(ActivateMainWindow));
            }
        }

        /// <summary>
        /// Gets the binding command related to window deactivated event.
        /// </summary>
        public ICommand MainWindowDeactivatedCommand
        {
            get
            {
                return _mainWindowDeactivatedCommand ??
                    (_mainWindowDeactivatedCommand = new RelayCommand(DeactivateMainWindow));
            }
        }

        /// <summary>
        /// Gets the binding command related to window Location changed event.
        /// </summary>
        public ICommand MainWinwowLocationChangedCommand
        {
            get
            {
                return _mainWinwowLocationChangedCommand ??
                    (_mainWinwowLocationChangedCommand = new RelayCommand(MainWinwowLocationChanged));
            }
        }
        
        /// <summary>
        /// Gets the binding command related to show about window.
        /// </summary>
        public ICommand ShowAboutViewCommand
        {
            get
            {
                return _showAboutViewCommand ??
                    (_showAboutViewCommand = new RelayCommand(ShowAboutView));
            }
        }

        /// <summary>
        /// Gets the binding command related to show bug report window.
        /// </summary>
        public ICommand ShowBugReportViewCommand
        {
            get
            {
                return _showBugReportViewCommand ??
                    (_showBugReportViewCommand = new RelayCommand(ShowBugReportView));
            }
        }

        /// <summary>
        /// Gets the binding command related to request update.
        /// </summary>
        public ICommand RequestUpdateCommand
        {
            get
            {
                return _requestUpdateCommand ??
                    (_requestUpdateCommand = new RelayCommand(RequestUpdate));
            }
        }

        /// <summary>
        /// Gets the binding command related to "plug-in directory" locator.
        /// </summary>
        public ICommand ShowPluginsCommand
        {
            get
            {
                return _showPluginsCommand ??
                    (_showPluginsCommand = new RelayCommand(ShowPlugins));
            }
        }

        /// <summary>
        /// Gets the binding command related to text-box value entere.
        /// </summary>
        public ICommand TextBoxValueEnteredCommand
        {
            get
            {
                return _textBoxValueEnteredCommand ??
                    (_textBoxValueEnteredCommand = new RelayCommand<object>(TextBoxValueEntered));
            }
        }

        /// <summary>
        /// Gets the binding command related to got focus event.
        /// </summary>
        public ICommand ControlGotFocusCommand
        {
            get
            {
                return _controlGotFocusCommand ??
                   (_controlGotFocusCommand = new RelayCommand<RoutedEventArgs>(OnControlGotFocus));
            }
        }

        /// <summary>
        /// Gets the binding command related to lost focus event.
        /// </summary>
        public ICommand ControlLostFocusCommand
        {
            get
            {
                return _controlLostFocusCommand ??
                    (_controlLostFocusCommand = new RelayCommand<RoutedEventArgs>(OnControlLostFocus));
            }
        }

        /// <summary>
        /// Gets the binding command related to text-box changed event.
        /// </summary>
        public ICommand TextBoxChangedCommand
        {
            get
            {
                return _textBoxChangedCommand ?? (_textBoxChangedCommand = new RelayCommand<RoutedEventArgs>(TextBoxChanged));
            }
        }

        /// <summary>
        /// Gets the binding command related to plugin execution.
        /// </summary>
        public ICommand ExecuteSelectedPluginCommand
        {
            get
            {
                return _executeSelectedPluginCommand ?? (_executeSelectedPluginCommand = new RelayCommand<PluginInfo>(ExecuteSelectedPlugin));
            }
        }

        /// <summary>
        /// Gets the binding command related to window loaded event.
        /// </summary>
        public ICommand PluginWindowLoadedCommand
        {
            get
            {
                return _pluginWindowLoadedCommand ??
                    (_pluginWindowLoadedCommand = new RelayCommand(PluginWindowLoaded));
            }
        }

        /// <summary>
        /// Gets the binding command related to copy server logs.
        /// </summary>
        public ICommand CopyServerLogsItemCommand
        {
            get
            {
                return _copyServerLogsItemCommand ??
                    (_copyServerLogsItemCommand = new RelayCommand<ServerLogItem>(CopyServerLogsItem));
            }
        }

        /// <summary>
        /// Gets the binding command related to show theme settings.
        /// </summary>
        public ICommand ShowThemeSettingsCommand
        {
            get
            {
                return _showThemeSettingsCommand ??
                    (_showThemeSettingsCommand = new RelayCommand(ShowThemeSettings));
            }
        }

        /// <summary>
        /// Gets the binding command related to create and locate server log window.
        /// </summary>
        public ICommand CreateServerLogWindowCommand
        {
            get
            {
                return _createServerLogWindowCommand ?? (_createServerLogWindowCommand = new RelayCommand<FrameworkElement>(CreateServerLogsWindow));
            }
        }

        #endregion Commands.

        /// <summary>
        /// Initializes expanded controls, event handlers, application version and server logs.
        /// </summary>
        private void InitializeViewModel()
        {
            ModuleManager.ExpandedControls = Shell.ClientSettings.Modules.Entities[ModuleManager.LoadedModule].ExpandedParts;
            SettingsUpdatedEventHandler = OnSettingsUpdated;
            PluginManagerEventsHandler = OnPluginManagerEvent;

            _localizationDictionary = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
            _appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(2);

            ManagesControlsUpdatedEvent();
            RaisePropertyChanged(string.Empty);
            ServerLogs = new LinkedList<ServerLogItem>();

            ControlsUpdatedEventHandler = OnControlsUpdated;
            UpdateAvailableEventHandler = OnUpdateAvailable;
            PinStateInfoUpdatedEventHandler = PinStateInfoUpdated;
            ServerConnectedEventHandler = OnServerConnectionChanged;
            ServerMessageEventHandler = OnServerMessage;
        }
    }
}
