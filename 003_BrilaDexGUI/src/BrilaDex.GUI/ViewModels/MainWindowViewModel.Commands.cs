using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The main window's commands (MainWindowViewModel.PropertiesAndCommands.cs) joined to the handlers the other pieces hold, the names
    /// the pieces give the fields of MainWindowViewModel.cs, and the handlers no piece holds.
    /// </summary>
    public partial class MainWindowViewModel
    {
        #region Command fields (MainWindowViewModel.PropertiesAndCommands.cs)

        private ICommand _selectThemeCommand;
        private ICommand _showSettingsCommand;
        private ICommand _showToolTableCommand;
        private ICommand _showAccessControlCmd;
        private ICommand _clearServerLogsCommand;
        private ICommand _calculateTimeCommand;
        private ICommand _closeMainWindowCommand;
        private ICommand _handleBackgroundMouseDownCommand;
        private ICommand _mainWindowLoadedCommand;
        private ICommand _mainWindowActivatedCommand;
        private ICommand _mainWindowDeactivatedCommand;
        private ICommand _mainWinwowLocationChangedCommand;
        private ICommand _showAboutViewCommand;
        private ICommand _showBugReportViewCommand;
        private ICommand _requestUpdateCommand;
        private ICommand _showPluginsCommand;
        private ICommand _textBoxValueEnteredCommand;
        private ICommand _controlGotFocusCommand;
        private ICommand _controlLostFocusCommand;
        private ICommand _textBoxChangedCommand;
        private ICommand _executeSelectedPluginCommand;
        private ICommand _pluginWindowLoadedCommand;
        private ICommand _copyServerLogsItemCommand;
        private ICommand _showThemeSettingsCommand;
        private ICommand _createServerLogWindowCommand;

        #endregion

        #region Fields and services under the pieces' names

        private string _appVersion = string.Empty;

        private readonly DispatcherTimer _resizeTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };

        private ICollectionView serverLogsView;

        private readonly object lockObj = new object();

        /// <summary>
        /// Server warnings are shown in the notifications list unless hidden; nothing hides them.
        /// </summary>
        private bool hideNotifications;

        /// <summary>
        /// The element focused when the main window was deactivated, focused again when it is activated.
        /// </summary>
        private IInputElement _lastFocusedElement;

        /// <summary>
        /// The main window's default focused element.
        /// </summary>
        private FrameworkElement _defaultFocusedElement;

        private LinkedList<ServerLogItem> serverLogs { get { return _serverLog; } set { _serverLog = value; } }

        private ResourceDictionary _localizationDictionary { get { return _currentLanguage; } set { _currentLanguage = value; } }

        private ResourceDictionary LanguageDict => _currentLanguage;

        private PmControls Shell => _controls;

        private PmControls pmControls => _controls;

        private ClientVisualState pmVisualState => _state;


        private Dictionary<CompositeID, string[]> boundControls => _topicSignalMappings;

        private DispatcherTimer resizeTimer => _resizeTimer;


        /// <summary>
        /// The module's settings changed: the main window follows them as it follows the client settings.
        /// </summary>
        private EventHandler<SettingsUpdatedEventArgs> ModuleSettingsUpdatedEventHandler => SettingsUpdatedEventHandler;

        /// <summary>
        /// The controls MainWindowViewModel.PropertiesAndCommands.cs shows, under the names of the version it was written for.
        /// </summary>
        private static class SDatabase
        {
            public static class ControlInfo
            {
                public static CompositeID DeviceComConServerInfo => PMID.SrvNameID;
                public static CompositeID BtnTimeToCompute => PMID.BtnCalculateTimeID;
                public static CompositeID TxtTimeToComplete => PMID.TimeToCompleteID;
                public static CompositeID TxtElapsedTime => PMID.TimeElapsedID;
                public static CompositeID LabCurrentModalState => PMID.CurModalStateID;
            }
        }

        #endregion

        #region Handlers the commands and InitializeViewModel name, held by the other pieces

        private void ShowToolTableModuleDialog() => ShowToolTable();

        private void ShowAccessControl() => OpenAccessControlWindow();

        private void UpdateTimeCalculationState() => BtnCalculateTimeAction();

        private void ShowAboutView() => OpenAboutCommand();

        private void ShowBugReportView() => OpenBugReportCommand();

        private void ShowPlugins() => OpenPluginsSelectCommand();

        private void ShowThemeSettings() => OpenSetupColorsCommand();

        private void RequestUpdate() => ReloadSettingsCommand();

        private void ActivateMainWindow() => ClearResizeElement();

        private void DeactivateMainWindow() => ResizingEnded();

        private void OnControlGotFocus(RoutedEventArgs e) => OnGotFocus(e);

        private void OnControlLostFocus(RoutedEventArgs e) => OnLostFocus(e);

        private void OnResizeTimerTick(object sender, EventArgs e) => OnSizeTimerTimer(sender, e);

        private void OnSettingsUpdated(object sender, SettingsUpdatedEventArgs e) => ClientSettingsUpdated(sender, e);

        private void OnPluginManagerEvent(object sender, EventArgs<PluginManagerEventContext> e) => PluginManagerEventsSubscriber(sender, e);

        private void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> e) => OnControlsValuesChanged(sender, e);

        private void OnServerConnectionChanged(object sender, EventArgs<bool> e) => ControlsAvailableEventHandler(sender, e);

        private void OnUpdateAvailable(object sender, EventArgs<SoftwareInfo> e) => OnServerConnectionStatusChanged(sender, e);

        private void PinStateInfoUpdated(object sender, EventArgs<PinStateUpdated> e) => OnPinStateChanged(sender, e);

        private void OnPluginStateChanged(BrilaDex.GUI.Shared.Abstract.IPluginContext pluginContext, PluginActualState state) => ChangeVisualState(pluginContext, state);

        private void UpdatePinState(PinStateUpdated pins) => RebuildCollections(pins);

        private void RefreshGraphs() => RebuildCollections(PinStateUpdated.InputPins | PinStateUpdated.OutputPins | PinStateUpdated.MotorPins);

        #endregion

        #region Handlers no piece holds

        /// <summary>
        /// The controls behind the properties the main window shows: the bound controls of MainWindowViewModel.EventHandlers.cs
        /// and those of the properties of MainWindowViewModel.PropertiesAndCommands.cs.
        /// </summary>
        private void ManagesControlsUpdatedEvent()
        {
            SetBoundControls();
            boundControls[PMID.BtnCalculateTimeID] = new[] { nameof(BtnCalculateTimeEnabled), nameof(BtnCalculateTimeState) };
            boundControls[PMID.TimeToCompleteID] = new[] { nameof(TimeToComplete) };
            boundControls[PMID.TimeElapsedID] = new[] { nameof(TimeElapsed) };
            boundControls[PMID.CurModalStateID] = new[] { nameof(CurrentModalState) };
            boundControls[PMID.SrvNameID] = new[] { nameof(CurServerInfo) };
        }

        /// <summary>
        /// Switches to the next of the available themes and keeps it in the client settings.
        /// </summary>
        private void ExecuteSelectThemeCommand()
        {
            var themeManager = SimpleIoc.Default.GetInstance<ThemeManager>();
            var themes = themeManager.AvailableThemes;
            themeManager.ApplyTheme(themes[(themes.IndexOf(themeManager.CurrentTheme) + 1) % themes.Count]);
            _xmlConfig.SaveClientSettings(_pmControls.ClientSettings);
        }

        /// <summary>
        /// Empties the server logs list.
        /// </summary>
        private void ClearServerLogs()
        {
            lock (lockObj)
            {
                ServerLogs.Clear();
            }
            ServerLogsView?.Refresh();
        }

        /// <summary>
        /// Puts a server log line on the clipboard.
        /// </summary>
        private void CopyServerLogsItem(ServerLogItem item)
        {
            UtilityMethods.SetClipBoard(item.ToString());
        }

        /// <summary>
        /// Opens the server logs window beside the element it is opened from (its behaviours follow that element),
        /// or closes it when it is open.
        /// </summary>
        private void CreateServerLogsWindow(FrameworkElement element)
        {
            if (_serverLogsWindow != null)
            {
                _serverLogsWindow.Close();
                return;
            }

            ChangeFocusAtOpeningChildWindow(element);
            _serverLogsWindow.DataContext = this;
            _serverLogsWindow.Closed += (sender, e) =>
            {
                _serverLogsWindow = null;
                IsLogsWindowOpen = false;
            };
            IsLogsWindowOpen = true;
            _serverLogsWindow.Show();
        }

        /// <summary>
        /// A click on the main window's background: the focus leaves the input to the view's default element,
        /// or to the background.
        /// </summary>
        private void HandleBackgroundMouseDown(FrameworkElement element)
        {
            bool focused;
            OnChildRemoved(element, out focused);
            if (!focused)
                UpdateFocus(element);
        }

        /// <summary>
        /// The main window moved: its visual state is updated once it stops (the resize timer).
        /// </summary>
        private void MainWinwowLocationChanged()
        {
            _resizeTimer.Stop();
            _resizeTimer.Start();
        }

        /// <summary>
        /// Enter in a text box: a valid value goes to its source and the focus to the element set for Enter
        /// (or the main window's default element); an invalid one stays selected for correction.
        /// </summary>
        private void TextBoxValueEntered(object source)
        {
            var box = source as TextBox;
            var binding = box?.GetBindingExpression(TextBox.TextProperty);
            if (binding != null)
            {
                if (binding.HasError)
                {
                    Application.Current.Dispatcher.BeginInvoke(new Action(box.SelectAll));
                    return;
                }
                binding.UpdateSource();
            }

            bool focused;
            OnChildSet(source as DependencyObject, out focused);
            if (!focused)
                UpdateFocus(_defaultFocusedElement);
        }

        /// <summary>
        /// A text box's text changed: its value is validated without being sent.
        /// </summary>
        private void TextBoxChanged(RoutedEventArgs e)
        {
            var box = e.Source as TextBox;
            box?.GetBindingExpression(TextBox.TextProperty)?.ValidateWithoutUpdate();
        }

        /// <summary>
        /// Runs the plug-in chosen in the plug-ins menu.
        /// </summary>
        private void ExecuteSelectedPlugin(PluginInfo plugin)
        {
            if (plugin != null && plugin.CanExecute)
                _pluginManager.ExecutePlugin(plugin);
        }

        /// <summary>
        /// The plug-ins window shows the plug-ins' names in the current language.
        /// </summary>
        private void PluginWindowLoaded()
        {
            UpdatePluginInfosLanguage();
        }

        private static bool HasHighlightBehavior(DependencyObject element)
        {
            return element.ReadLocalValue(HighlightBorderBehavior.IsFocusedProperty) != DependencyProperty.UnsetValue;
        }

        private static void ToggleBehavior(DependencyObject element, out bool state)
        {
            state = !HighlightBorderBehavior.GetIsFocused(element);
            HighlightBorderBehavior.SetIsFocused(element, state);
        }

        private static void ResetBehavior(DependencyObject element, out bool state)
        {
            element.ClearValue(HighlightBorderBehavior.IsFocusedProperty);
            state = false;
        }

        #endregion
    }

    /// <summary>
    /// The controls MainWindowViewModel.EventHandlers.cs binds, under the names of the version it was written for.
    /// </summary>
    internal static class MainWindowCompositeIDs
    {
        extension(CompositeID)
        {
            public static CompositeID MachinePosX => PMID.AxisMCoordXID;
            public static CompositeID MachinePosY => PMID.AxisMCoordYID;
            public static CompositeID MachinePosZ => PMID.AxisMCoordZID;
            public static CompositeID ReferencePosX => PMID.AxisWorkOffsetXID;
            public static CompositeID ReferencePosY => PMID.AxisWorkOffsetYID;
            public static CompositeID ReferencePosZ => PMID.AxisWorkOffsetZID;
            public static CompositeID ProbePosX => PMID.AxisToolOffsetXID;
            public static CompositeID ProbePosY => PMID.AxisToolOffsetYID;
            public static CompositeID ProgramName => PMID.FilePathID;
            public static CompositeID ProgramLine => PMID.CurStringNumberID;
            public static CompositeID FeedrateOverride => PMID.FRCurPercentID;
            public static CompositeID ToolNumber => PMID.ToolNumberID;
            public static CompositeID BtnCalculateTime => PMID.BtnCalculateTimeID;
            public static CompositeID ExecutedGCodeLine => PMID.LocalStringNumberID;
        }

        extension(ModuleManager)
        {
            /// <summary>
            /// The expanded parts of the loaded module's views (kept in the client settings by ClientVisualState).
            /// </summary>
            public static UserControlVisibility ExpandedControls
            {
                get => SimpleIoc.Default.GetInstance<ClientVisualState>().ExpandedControls;
                set => SimpleIoc.Default.GetInstance<ClientVisualState>().ExpandedControls = value;
            }

            public static ModuleType LoadedModule => SimpleIoc.Default.GetInstance<ClientVisualState>().LoadedModule;
        }

        extension(StrValAction action)
        {
            /// <summary>
            /// The user action a message carries: the index of its control.
            /// </summary>
            public int Action => action.ControlInfo.IndexNumber;
        }
    }
}
