/*
 * Handles main-window work: opening the access-control dialog, reacting to language changes,
 * confirming exit, and routing plugin-manager events. The shared `_currentLanguage` dictionary is
 * refreshed on a language change before anything else runs. Watermarks, the serial device label,
 * G-code text and plugin captions are then redrawn from it, and failure messages read from it too.
 * `_clientVisualState` supplies the DPI scale and is flagged while the access-control dialog is
 * open. A weak table keeps each plugin's first resource name, because later language switches
 * overwrite `FullName` with translated text.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;
using BrilaDex.GUI.XmlConfiguration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace BrilaDex.GUI.ViewModels
{
    public partial class MainWindowViewModel : ViewModelBase, IControlsUpdatedEventSubscriber, IControlActionEventPublisher
    {
        /// <summary>
        /// Sizes the dialog as a fraction of the main window's outer bounds, scaled by DPI and
        /// capped at a DPI-scaled maximum. For example, a 1000 px high window with a 0.5 multiplier
        /// and a 1.25 scale gives 625, which then drops to the cap if the cap is smaller.
        /// </summary>
        private void OpenAccessControlWindow()
        {
            var viewModel = SimpleIoc.Default.GetInstance<AccessControlViewModel>();

            var accessControlWindow = new AccessControlWindow();

            Window activeWindow = Application.Current.MainWindow;
            accessControlWindow.Owner = activeWindow;
            accessControlWindow.DataContext = viewModel;

            var activeWindowInfo = activeWindow.GetWindowInfo();

            double dpiX = _clientVisualState.DpiScaleX;
            double dpiY = _clientVisualState.DpiScaleY;

            var height = activeWindowInfo.rcWindow.Height * PMConstants.AccessControlWindowHeightMultiplier * dpiY;
            var width = activeWindowInfo.rcWindow.Width * PMConstants.AccessControlWindowWidthMultiplier * dpiX;

            if (height > PMConstants.MaxAccessControlWindowHeight * dpiY)
            {
                height = PMConstants.MaxAccessControlWindowHeight * dpiY;
            }

            accessControlWindow.Height = height;
            // The minimum equals the chosen size, so the dialog cannot be shrunk below it.
            accessControlWindow.MinHeight = height;

            if (width > PMConstants.MaxAccessControlWindowWidth * dpiX)
            {
                width = PMConstants.MaxAccessControlWindowWidth * dpiX;
            }

            accessControlWindow.Width = width;
            accessControlWindow.MinWidth = width;

            // The flag is true only while `ShowDialog` blocks, and is cleared once the dialog
            // returns.
            _clientVisualState.ChildWindowOpened = true;
            accessControlWindow.ShowDialog();
            _clientVisualState.ChildWindowOpened = false;

            // Detaches the container-resolved view model and the owner from the closed window, so
            // nothing keeps them tied to it.
            accessControlWindow.DataContext = null;
            accessControlWindow.Owner = null;
        }

        private void ClientSettingsUpdated(object sender, SettingsUpdatedEventArgs args)
        {
            // Other setting changes are ignored. The dictionary is reloaded first because
            // `UpdateMachineBrackets` and the plugin caption update read `_currentLanguage`.
            if (args.LanguageUpdated)
            {
                _currentLanguage = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;
                UtilityMethods.RunInDispatcherThread(UpdateWatermarks);
                _clientVisualState.CurrentCulture = SimpleIoc.Default.GetInstance<XmlConfig>().ClientSettings.CurrentLanguage.Culture;
                UpdateMachineBrackets();
                SimpleIoc.Default.GetInstance<GCodeControlViewModel>().UpdateCurrentDictionary();
                UtilityMethods.RunInDispatcherThread(UpdatePluginInfosLanguage);
            }
        }

        /// <summary>
        /// Updates the model name of the current device when it is connected over a serial port
        /// </summary>
        private void UpdateMachineBrackets()
        {
            // Does nothing when there is no device or the connection is not serial.
            if (_pmControls.CurrentDevice != null)
            {
                if (_pmControls.CurrentDevice.ConnectionType.Equals(ConnectionTypes.Serial))
                {
                    _pmControls.CurrentDevice.ModelName = _currentLanguage[AppResources.SerialResourceKey] as string;
                    // Raising `LanguageSettings` makes bindings on it re-read the renamed model.
                    RaisePropertyChanged(nameof(LanguageSettings));
                }
            }
        }

        /// <summary>
        /// Updates the watermarks of textboxes and autocompleteboxes depending on the selected language
        /// </summary>
        public void UpdateWatermarks()
        {
            // Reloads the dictionary itself because this public method can be called on its own,
            // not only from `ClientSettingsUpdated`.
            _currentLanguage = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

            foreach (Window window in Application.Current.Windows)
            {
                var innerTextboxes = new List<TextBox>(HelperMethods.FindVisualChildren<TextBox>(window));
                var innerAutoCompletes = new List<AutoCompleteBox>(HelperMethods.FindVisualChildren<AutoCompleteBox>(window));

                foreach (var textBox in innerTextboxes)
                {
                    // Only controls whose watermark is a `TextBlock` are touched. Re-raising
                    // `Loaded` reruns the `Loaded` handlers on the control so the watermark is
                    // rebuilt in the new language.
                    if (textBox.GetValue(PMWatermarkService.WatermarkProperty) is TextBlock)
                    {
                        textBox.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                }

                foreach (var autoComplete in innerAutoCompletes)
                {
                    if (autoComplete.GetValue(PMWatermarkService.WatermarkProperty) is TextBlock)
                    {
                        autoComplete.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
                    }
                }
            }
        }

        /// <summary>
        /// Asks for the exit option and saves the current client settings when this window closes
        /// </summary>
        public void MainWindowClosing(object sender, CancelEventArgs e)
        {
            // Assumes the sender is the `MainWindow`.
            var mainWindow = sender as MainWindow;
            // The window leaves maximized state before the dialog appears, and it stays `Normal`
            // even if closing is cancelled.
            if (mainWindow.WindowState == WindowState.Maximized)
            {
                mainWindow.WindowState = WindowState.Normal;
            }

            var closeView = new CloseView();
            closeView.Owner = mainWindow;
            closeView.ShowInTaskbar = false;

            // The dialog starts on the stored default exit option.
            var viewModel = new CloseViewModel(_pmControls.ClientSettings.System.DefaultExitOption);
            closeView.DataContext = viewModel;

            var dialogResult = closeView.ShowDialog();

            // `ShowDialog` returns a nullable bool, so only an explicit `true` lets the window
            // close. `false` or `null` cancels the close.
            if (dialogResult == true)
            {
                // The chosen variant becomes the new default and is saved before closing
                // continues.
                _pmControls.ClientSettings.System.DefaultExitOption = viewModel.SelectedVariant;
                _xmlConfig.SaveClientSettings(_pmControls.ClientSettings);

                // Variant 1 also publishes a `ToggleVisibilityXYZ` action with value 1.0.
                if (viewModel.SelectedVariant == 1)
                {
                    OnControlActionDone(new ControlAction(CommandCodes.ToggleVisibilityXYZ, 1.0, "", CMDModifiers.NONE));
                }

                SimpleIoc.Default.GetInstance<GCodeControlViewModel>().GCodeToEnter = string.Empty;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void CloseMainWindow()
        {
            Application.Current.MainWindow.Close();
        }

        private void PluginManagerEventsSubscriber(object sender, EventArgs<PluginManagerEventContext> args)
        {
            // Event types not listed here are ignored.
            switch (args.Data.Type)
            {
                case PluginManagerEventType.PluginsAvailable:
                    // A null payload passes null to `OnPluginsDiscovered`. Each plugin becomes a
                    // key with its `IsActive` flag as the value, and a repeated plugin would make
                    // `ToDictionary` throw.
                    OnPluginsDiscovered((args.Data.Payload as List<PluginInfo>)?.ToDictionary(p => (IPluginContext)p, p => p.IsActive));
                    break;
                case PluginManagerEventType.PluginStateChanged:
                    // The source is cast with `as` and may be null. The payload is unboxed
                    // directly, so it must be a `PluginActualState` or the cast throws.
                    OnPluginStateChanged(args.Data.Source as IPluginContext, (PluginActualState)args.Data.Payload);
                    break;
                case PluginManagerEventType.PluginInstallationFailed:
                    OnPluginInstallationFailed((FailureReason)args.Data.Payload);
                    break;
            }
        }

        private void OnPluginInstallationFailed(FailureReason reason)
        {
            switch (reason)
            {
                // `default` shares the general branch, so any unlisted reason shows the generic
                // message. All three cases use the same title resource.
                case FailureReason.GeneralFailure:
                default:
                    var failureMessage = _currentLanguage[AppResources.FailedToIntallPluginStringResourceKey] as string;
                    var failureTitle = _currentLanguage[AppResources.FailureMsgBoxTitleStringResourceKey] as string;
                    // The message box call is not awaited, so the handler returns at once.
                    IoC.MessageService.ShowMessageBoxAsync(failureMessage, failureTitle, MessageButtons.OK, MessageBoxImage.Error);
                    break;
                case FailureReason.AlreadyExists:
                    var existsMessage = _currentLanguage[AppResources.PluginAlreadyExistsStringResourceKey] as string;
                    var existsTitle = _currentLanguage[AppResources.FailureMsgBoxTitleStringResourceKey] as string;
                    IoC.MessageService.ShowMessageBoxAsync(existsMessage, existsTitle, MessageButtons.OK, MessageBoxImage.Error);
                    break;
                case FailureReason.InvalidAssembly:
                    var invalidMessage = _currentLanguage[AppResources.InvalidAssemblyStringResourceKey] as string;
                    var invalidTitle = _currentLanguage[AppResources.FailureMsgBoxTitleStringResourceKey] as string;
                    IoC.MessageService.ShowMessageBoxAsync(invalidMessage, invalidTitle, MessageButtons.OK, MessageBoxImage.Error);
                    break;
            }
        }

        private void OnPluginsDiscovered(Dictionary<IPluginContext, bool> plugins)
        {
            // Discovery is handled only when the manager's `PluginsUpdated` flag is set. The flag
            // is reset before dispatching, so repeated events without a new update are skipped.
            if (_pluginManager.PluginsUpdated == true)
            {
                _pluginManager.PluginsUpdated = false;

                UtilityMethods.RunInDispatcherThread(() => UpdatePluginInfos(plugins));
            }
        }

        /// <summary>
        /// Keyed by `PluginInfo` reference, and entries do not keep a `PluginInfo` alive. The value
        /// is the name used to build resource keys.
        /// </summary>
        private readonly ConditionalWeakTable<PluginInfo, string> _pluginInfoResourceNames = new ConditionalWeakTable<PluginInfo, string>();

        private void UpdatePluginInfosLanguage()
        {
            if (_pluginInfos == null)
            {
                return;
            }

            foreach (var pluginInfo in _pluginInfos)
            {
                // Plugins without a name have no key to look up and are skipped.
                if (string.IsNullOrEmpty(pluginInfo.FullName))
                {
                    continue;
                }

                string resourceName;
                // On first sight the trimmed name, with the newline string removed, is stored, so
                // "  Foo  " becomes "Foo". Later calls reuse it because `FullName` is overwritten
                // below.
                if (!_pluginInfoResourceNames.TryGetValue(pluginInfo, out resourceName))
                {
                    resourceName = pluginInfo.FullName.Trim();
                    resourceName = resourceName.Replace(AppResources.NewLineString, string.Empty);
                    _pluginInfoResourceNames.Add(pluginInfo, resourceName);
                }

                // The key comes from a template filled with the stored name. When the lookup
                // yields no string, the current `FullName` is kept.
                pluginInfo.FullName = _currentLanguage[string.Format(AppResources.PluginIsActivatedStringResourceKey, resourceName)] as string ?? pluginInfo.FullName;
                pluginInfo.UpdateProperties(nameof(PluginInfo.FullName));

                // `Location` is filled from a different key template, with the same fallback to
                // its current value.
                pluginInfo.Location = _currentLanguage[string.Format(AppResources.InstallFromFilePathMsgBoxStringResourceKey, resourceName)] as string ?? pluginInfo.Location;
                pluginInfo.UpdateProperties(nameof(PluginInfo.Location));
            }
        }
    }
}
