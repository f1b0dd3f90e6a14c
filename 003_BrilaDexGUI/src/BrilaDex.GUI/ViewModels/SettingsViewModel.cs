/*
 * Backs the WPF settings window: it exposes commands bound from the view and either handles them
 * here or forwards them to the shared ConfigurationDataViewModel. The constructor resolves that
 * view model, the ClientVisualState and the current language dictionary from SimpleIoc, and every
 * later handler works on those three shared objects. Local work covers keyboard focus, committing
 * bound text boxes, the device network edit, apply and cancel cycle, license loading, settings
 * import and export, gesture editing and a velocity profile chart. The network cycle needs a set
 * order: OnEditRequested saves the connection state and fills the IP fields, then OnApplyRequested
 * sends them or OnCancelRequested restores the saved state. Import and export show a file dialog
 * on the calling thread and then do the file work in a task started through
 * UtilityMethods.StartNewTask.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Serialization;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    using Validation = System.Windows.Controls.Validation;

    /// <summary>
    /// Publishes control actions through ControlActionDone and hands out delegates that other code
    /// can invoke for control, settings and connection notifications. Most of its state lives in
    /// ConfigurationDataViewModel, so a change there can change the behaviour of many commands here
    /// at once.
    /// </summary>
    public class SettingsViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region IControlActionEventPublisher Members

        /// <summary>
        /// Raised by OnApplyRequested and OnOpenLicense. Each ControlAction they build carries an
        /// ID, the value 0, a string payload and CMDModifiers.None.
        /// </summary>
        public event EventHandler<EventArgs<ControlAction>> ControlActionDone;

        #endregion

        #region IControlsUpdatedEventSubscriber Members

        private EventHandler<EventArgs<HashSet<CompositeID>>> controlsUpdatedEventHandler;
        /// <summary>
        /// Assigned once in InitializeViewModel. The private setter means only this class can
        /// replace the delegate, while outside code can read it and invoke it.
        /// </summary>
        public EventHandler<EventArgs<HashSet<CompositeID>>> ControlsUpdatedEventHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return controlsUpdatedEventHandler;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                controlsUpdatedEventHandler = value;
            }
        }

        #endregion

        private EventHandler<SettingsUpdatedEventArgs> settingsUpdatedEventHandler;
        /// <summary>
        /// Points to OnSettingsUpdated, which is private and reached only through this delegate.
        /// The chart refreshes on settings or language changes only when the code raising those
        /// changes invokes it.
        /// </summary>
        public EventHandler<SettingsUpdatedEventArgs> SettingsUpdatedEventHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return settingsUpdatedEventHandler;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                settingsUpdatedEventHandler = value;
            }
        }

        private EventHandler<EventArgs<DeviceConnectionState>> deviceConnectionStateChangedEventHandler;
        /// <summary>
        /// Created in InitializeViewModel from the static OnDeviceConnectionStateChanged. Like the
        /// other handler properties, it can only be set from inside this class.
        /// </summary>
        public EventHandler<EventArgs<DeviceConnectionState>> DeviceConnectionStateChangedEventHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return deviceConnectionStateChangedEventHandler;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                deviceConnectionStateChangedEventHandler = value;
            }
        }

        /// <summary>
        /// Shared instance from the IoC container. Most commands bind to its methods, so it must be
        /// set, as the constructor does, before any command property is read.
        /// </summary>
        private ConfigurationDataViewModel configDataVM;
        /// <summary>
        /// Shared UI state flags. They decide whether motor edits are recorded, whether data grid
        /// updates are tracked, and whether a gesture is being edited.
        /// </summary>
        private ClientVisualState clientVisualState;
        /// <summary>
        /// Snapshot of the localization dictionary, read for every title, filter and message text.
        /// OnSettingsUpdated replaces it when the language changes. Until then, texts keep using
        /// the old language.
        /// </summary>
        private ResourceDictionary languageDictionary;
        /// <summary>
        /// Connection state saved by OnEditRequested and restored by OnCancelRequested. If cancel
        /// runs with no edit before it, the enum's default value is restored.
        /// </summary>
        private DeviceConnectionState previousConnectionState;

        #region Commands

        private ICommand axisToMoveChangedCommand;
        /// <summary>
        /// Like every command below, it is created on first read and cached in its backing field,
        /// so the view gets the same instance each time.
        /// </summary>
        public ICommand AxisToMoveChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The method group is bound to configDataVM when the command is first created. The
                // cached command keeps calling that same instance afterwards.
                return axisToMoveChangedCommand ?? (axisToMoveChangedCommand = new RelayCommand<object>(this.configDataVM.AxisToMoveChanged));
            }
        }

        private ICommand axisOrderLineUpCommand;
        public ICommand AxisOrderLineUpCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return axisOrderLineUpCommand ?? (axisOrderLineUpCommand = new RelayCommand<object>(this.configDataVM.AxisOrderLineUp));
            }
        }

        private ICommand axisOrderLineDownCommand;
        public ICommand AxisOrderLineDownCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return axisOrderLineDownCommand ?? (axisOrderLineDownCommand = new RelayCommand<object>(this.configDataVM.AxisOrderLineDown));
            }
        }

        private ICommand gCodeInitStringChangedCommand;
        public ICommand GCodeInitStringChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Typed as RelayCommand<Control>, so the view must pass the edited control itself
                // as the command parameter. OnGCodeInitStringChanged then forwards it.
                return gCodeInitStringChangedCommand ?? (gCodeInitStringChangedCommand = new RelayCommand<Control>(this.OnGCodeInitStringChanged));
            }
        }

        private ICommand settingsImportCommand;
        public ICommand SettingsImportCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return settingsImportCommand ?? (settingsImportCommand = new RelayCommand(this.OnSettingsImport));
            }
        }

        private ICommand settingsExportCommand;
        public ICommand SettingsExportCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return settingsExportCommand ?? (settingsExportCommand = new RelayCommand(this.OnSettingsExport));
            }
        }

        private ICommand settingsOkCommand;
        public ICommand SettingsOkCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Saves and closes through DialogResult = true. Apply saves the same way but
                // leaves the window open.
                return settingsOkCommand ?? (settingsOkCommand = new RelayCommand(this.OnSettingsOk));
            }
        }

        private ICommand settingsCancelCommand;
        public ICommand SettingsCancelCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reverts through CancelSettings and then sets DialogResult to false.
                return this.settingsCancelCommand ?? (this.settingsCancelCommand = new RelayCommand(this.OnSettingsCancel));
            }
        }

        private ICommand settingsApplyCommand;
        public ICommand SettingsApplyCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Saves without changing DialogResult, so the window stays open.
                return settingsApplyCommand ?? (settingsApplyCommand = new RelayCommand(this.OnSettingsApply));
            }
        }

        private ICommand settingsChangedCommand;
        public ICommand SettingsChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The command parameter is accepted but ignored by OnSettingsChanged.
                return settingsChangedCommand ?? (settingsChangedCommand = new RelayCommand<object>(this.OnSettingsChanged));
            }
        }

        private ICommand motorSettingsChangedCommand;
        public ICommand MotorSettingsChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // A null parameter makes OnMotorSettingsChanged do nothing.
                return motorSettingsChangedCommand ?? (motorSettingsChangedCommand = new RelayCommand<object>(this.OnMotorSettingsChanged));
            }
        }

        private ICommand defineEditorPathCommand;
        public ICommand DefineEditorPathCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.defineEditorPathCommand ?? (this.defineEditorPathCommand = new RelayCommand(this.OnDefineEditorPath));
            }
        }

        private ICommand motorAddCommand;
        public ICommand MotorAddCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // CanAddMotor is the CanExecute predicate. While it returns false, controls bound
                // to this command are disabled.
                return this.motorAddCommand ?? (this.motorAddCommand = new RelayCommand(this.OnMotorAdd, this.CanAddMotor));
            }
        }

        private ICommand motorRemoveCommand;
        public ICommand MotorRemoveCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // CanRemoveMotor disables removal when there is no local settings copy or no
                // motors.
                return this.motorRemoveCommand ?? (this.motorRemoveCommand = new RelayCommand(this.OnMotorRemove, this.CanRemoveMotor));
            }
        }

        private ICommand mappingChangedCommand;
        public ICommand MappingChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Forwards the raw parameter to the configuration view model's OnMappingChanged.
                return this.mappingChangedCommand ?? (this.mappingChangedCommand = new RelayCommand<object>(this.configDataVM.OnMappingChanged));
            }
        }

        private ICommand axisVelocityChangedCommand;
        public ICommand AxisVelocityChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.axisVelocityChangedCommand ?? (this.axisVelocityChangedCommand = new RelayCommand<RoutedEventArgs>(this.configDataVM.AxisVelocityChanged));
            }
        }

        private ICommand axisStepsPerUnitChangedCommand;
        public ICommand AxisStepsPerUnitChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.axisStepsPerUnitChangedCommand ?? (this.axisStepsPerUnitChangedCommand = new RelayCommand<RoutedEventArgs>(this.configDataVM.AxisStepsPerUnitChanged));
            }
        }

        private ICommand textBoxChangedCommand;
        public ICommand TextBoxChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Bound to a static method because validating while typing needs no instance
                // state.
                return this.textBoxChangedCommand ?? (this.textBoxChangedCommand = new RelayCommand<RoutedEventArgs>(OnTextBoxChanged));
            }
        }

        private ICommand controlLostFocusCommand;
        public ICommand ControlLostFocusCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Commits the bound text when a text box loses focus. Invalid text is replaced
                // with the source value.
                return this.controlLostFocusCommand ?? (this.controlLostFocusCommand = new RelayCommand<RoutedEventArgs>(this.OnControlLostFocus));
            }
        }

        private ICommand textBoxValueEnteredCommand;
        public ICommand TextBoxValueEnteredCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Enter key path. It commits the text and then moves focus, or reselects the text
                // when validation fails.
                return this.textBoxValueEnteredCommand ?? (this.textBoxValueEnteredCommand = new RelayCommand<TextBox>(this.OnTextBoxValueEntered));
            }
        }

        private ICommand selectedServerChangedCommand;
        public ICommand SelectedServerChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selectedServerChangedCommand ?? (this.selectedServerChangedCommand = new RelayCommand<SelectionChangedEventArgs>(this.configDataVM.SelectedServerChanged));
            }
        }

        private ICommand editDeviceSettingsCommand;
        public ICommand EditDeviceSettingsCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The bool parameter picks whether the device's own IP address or one derived from
                // the server's address starts the edit.
                return editDeviceSettingsCommand ?? (editDeviceSettingsCommand = new RelayCommand<bool>(this.OnEditRequested));
            }
        }

        private ICommand applyDeviceSettingsCommand;
        public ICommand ApplyDeviceSettingsCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The bool parameter picks between the user's IP fields and
                // PMConstants.DefaultIPAddress for all three parts.
                return applyDeviceSettingsCommand ?? (applyDeviceSettingsCommand = new RelayCommand<bool>(this.OnApplyRequested));
            }
        }

        private ICommand cancelDeviceStateCommand;
        public ICommand CancelDeviceStateCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Restores the connection state saved by the last edit request.
                return this.cancelDeviceStateCommand ?? (this.cancelDeviceStateCommand = new RelayCommand(this.OnCancelRequested));
            }
        }

        private ICommand handleTextCopyCommand;
        public ICommand HandleTextCopyCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.handleTextCopyCommand ?? (this.handleTextCopyCommand = new RelayCommand<TextBox>(this.OnCopyText));
            }
        }

        private ICommand serverAutoDetectionCommand;
        public ICommand ServerAutoDetectionCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Auto and manual detection differ only in the flag passed to
                // StartServerDetection. The command parameter is ignored.
                return this.serverAutoDetectionCommand ?? (this.serverAutoDetectionCommand = new RelayCommand<bool>(this.OnServerAutoDetection));
            }
        }

        private ICommand serverManualDetectionCommand;
        public ICommand ServerManualDetectionCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Passes false to StartServerDetection, where the auto detection command and
                // window loading pass true.
                return serverManualDetectionCommand ?? (serverManualDetectionCommand = new RelayCommand<bool>(this.OnServerManualDetection));
            }
        }

        private ICommand editTextBoxCommand;
        public ICommand EditTextBoxCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.editTextBoxCommand ?? (this.editTextBoxCommand = new RelayCommand<TextBox>(OnEditTextBox));
            }
        }

        private ICommand editGestureKeysCommand;
        public ICommand EditGestureKeysCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Marks gesture editing as active before focusing the gesture text box.
                return editGestureKeysCommand ?? (editGestureKeysCommand = new RelayCommand<TextBox>(this.OnGestureEditRequested));
            }
        }

        private ICommand settingsWindowLoadedCommand;
        public ICommand SettingsWindowLoadedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Runs the one-time setup when the window loads. IsLoaded stops it from repeating
                // until the window unloads.
                return settingsWindowLoadedCommand ?? (settingsWindowLoadedCommand = new RelayCommand<RoutedEventArgs>(this.OnSettingsWindowLoaded));
            }
        }

        private ICommand settingsWindowUnloadedCommand;
        public ICommand SettingsWindowUnloadedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Clears IsLoaded so the next Loaded event runs the full setup again.
                return settingsWindowUnloadedCommand ?? (settingsWindowUnloadedCommand = new RelayCommand(this.OnSettingsWindowUnloaded));
            }
        }

        private ICommand copyLicenseRequestKeyCommand;
        public ICommand CopyLicenseRequestKeyCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return copyLicenseRequestKeyCommand ?? (copyLicenseRequestKeyCommand = new RelayCommand(this.OnCopyLicenseRequestKey));
            }
        }

        private ICommand openLicenseCommand;
        public ICommand OpenLicenseCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return openLicenseCommand ?? (openLicenseCommand = new RelayCommand(this.OnOpenLicense));
            }
        }

        private ICommand tabControlSelectionChangedCommand;
        public ICommand TabControlSelectionChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Receives bubbled SelectionChanged events. The handler filters them down to ones
                // whose source is the TabControl.
                return tabControlSelectionChangedCommand ?? (tabControlSelectionChangedCommand = new RelayCommand<SelectionChangedEventArgs>(this.OnTabControlSelectionChanged));
            }
        }

        private ICommand dataGridTargetUpdatedCommand;
        public ICommand DataGridTargetUpdatedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return dataGridTargetUpdatedCommand ?? (dataGridTargetUpdatedCommand = new RelayCommand<DataTransferEventArgs>(this.OnDataGridTargetUpdated));
            }
        }

        private ICommand dataGridSelectionChangedCommand;
        public ICommand DataGridSelectionChangedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Handles a mouse event, not a selection event. It selects the row under the
                // pointer after forcing any focused text box to lose focus.
                return dataGridSelectionChangedCommand ?? (dataGridSelectionChangedCommand = new RelayCommand<MouseButtonEventArgs>(OnDataGridSelectionChanged));
            }
        }

        private ICommand devStaticIpSelectedCommand;
        public ICommand DevStaticIpSelectedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return devStaticIpSelectedCommand ?? (devStaticIpSelectedCommand = new RelayCommand<TextBox>(OnDevStaticIpSelected));
            }
        }

        private ICommand dataGridLoadedCommand;
        public ICommand DataGridLoadedCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return dataGridLoadedCommand ?? (dataGridLoadedCommand = new RelayCommand<DataGrid>(this.OnDataGridLoaded));
            }
        }

        private ICommand previewGestureKeyDownCommand;
        public ICommand PreviewGestureKeyDownCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Intercepts Return and Escape in gesture boxes before the text box sees them.
                // Other keys go to the configuration view model.
                return previewGestureKeyDownCommand ?? (previewGestureKeyDownCommand = new RelayCommand<KeyEventArgs>(this.OnPreviewGestureKeyDown));
            }
        }

        private ICommand previewGestureKeyUpCommand;
        public ICommand PreviewGestureKeyUpCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return previewGestureKeyUpCommand ?? (previewGestureKeyUpCommand = new RelayCommand<KeyEventArgs>(this.OnPreviewGestureKeyUp));
            }
        }

        private ICommand gestureControlLostFocusCommand;
        public ICommand GestureControlLostFocusCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Decides whether the gesture edit is kept or dropped, based on the Tag marker and
                // validation errors.
                return gestureControlLostFocusCommand ?? (gestureControlLostFocusCommand = new RelayCommand<RoutedEventArgs>(this.OnGestureControlLostFocus));
            }
        }

        private ICommand expandAllShortcutsCommand;
        public ICommand ExpandAllShortcutsCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // These shortcut, cache and macro commands are plain forwards to configDataVM with
                // no parameter.
                return expandAllShortcutsCommand ?? (expandAllShortcutsCommand = new RelayCommand(this.configDataVM.ExpandAllShortcuts));
            }
        }

        private ICommand expandShortcutGroupCommand;
        public ICommand ExpandShortcutGroupCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return expandShortcutGroupCommand ?? (expandShortcutGroupCommand = new RelayCommand<object>(this.configDataVM.ExpandShortcutGroup));
            }
        }

        private ICommand clearGCodeCacheCommand;
        public ICommand ClearGCodeCacheCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return clearGCodeCacheCommand ?? (clearGCodeCacheCommand = new RelayCommand(this.configDataVM.ClearGCodeCache));
            }
        }

        private ICommand userMacroLineUpCommand;
        public ICommand UserMacroLineUpCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return userMacroLineUpCommand ?? (userMacroLineUpCommand = new RelayCommand(this.configDataVM.UserMacroLineUp));
            }
        }

        private ICommand userMacroLineDownCommand;
        public ICommand UserMacroLineDownCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return userMacroLineDownCommand ?? (userMacroLineDownCommand = new RelayCommand(this.configDataVM.UserMacroLineDown));
            }
        }

        private ICommand addUserMacroCommand;
        public ICommand AddUserMacroCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return addUserMacroCommand ?? (addUserMacroCommand = new RelayCommand(this.configDataVM.AddUserMacro));
            }
        }

        private ICommand removeUserMacroCommand;
        public ICommand RemoveUserMacroCommand
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return removeUserMacroCommand ?? (removeUserMacroCommand = new RelayCommand(this.configDataVM.RemoveUserMacro));
            }
        }

        #endregion

        #region Properties
        private HardwarePin selectedPinItem;
        /// <summary>
        /// Plain storage without change notification. A view bound to it sees a new value only when
        /// the binding reads it again.
        /// </summary>
        public HardwarePin SelectedPinItem
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return selectedPinItem;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                selectedPinItem = value;
            }
        }


        private bool? dialogResult;
        /// <summary>
        /// OnSettingsOk sets it to true and OnSettingsCancel to false, and the view observes it
        /// through the PropertyChanged event.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return this.dialogResult;
            }

            set
            {
                // Notifies only on a real change. Setting the same value twice raises no second
                // PropertyChanged.
                if (this.dialogResult != value)
                {
                    this.dialogResult = value;
                    this.RaisePropertyChanged("DialogResult");
                }
            }
        }

        private PlotModel oxyPlotModel;
        /// <summary>
        /// Created once in InitializeViewModel and then changed in place. UpdateOxyPlot and
        /// UpdateOxyPlotTexts edit it and call InvalidatePlot, because this setter raises no
        /// notification.
        /// </summary>
        public PlotModel OxyPlotModel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return oxyPlotModel;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                oxyPlotModel = value;
            }
        }


        private DataPoint[] dataPoints;
        /// <summary>
        /// The last computed velocity profile. It is also used as the ItemsSource of the chart's
        /// only line series.
        /// </summary>
        public DataPoint[] DataPoints
        {
            get
            {
                return this.dataPoints;
            }

            set
            {
                this.dataPoints = value;
                // Raises PropertyChanged on every assignment, even when the new array equals the
                // old one.
                this.RaisePropertyChanged("DataPoints");
            }
        }

        private bool isLoaded;
        /// <summary>
        /// Guard flag: true between the Loaded and Unloaded handling of the settings window.
        /// </summary>
        public bool IsLoaded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return isLoaded;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                isLoaded = value;
            }
        }


        private string ipAddress;
        /// <summary>
        /// Working copy of the device address during a network edit. OnEditRequested fills it,
        /// OnApplyRequested reads it, and setting it raises no change notification.
        /// </summary>
        public string IpAddress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ipAddress;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ipAddress = value;
            }
        }


        private string ipMask;
        /// <summary>
        /// Mask for the network edit. It falls back to the server mask when the device reports an
        /// empty one.
        /// </summary>
        public string IpMask
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ipMask;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ipMask = value;
            }
        }


        private string ipGate;
        /// <summary>
        /// Gateway for the network edit, copied from the selected device.
        /// </summary>
        public string IpGate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ipGate;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                ipGate = value;
            }
        }


        private FrameworkElement defaultFocusedControl;
        /// <summary>
        /// Read from the window's DefaultFocusedElement attached property when the window loads.
        /// Many handlers move focus here to end editing.
        /// </summary>
        public FrameworkElement DefaultFocusedControl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return defaultFocusedControl;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
                defaultFocusedControl = value;
            }
        }

        #endregion
        #region CTOR
        /// <summary>
        /// Everything is set up in InitializeViewModel, so the container must already hold the
        /// resolved services when this runs.
        /// </summary>
        public SettingsViewModel()
        {
            this.InitializeViewModel();
        }

        /// <summary>
        /// The order matters: the language dictionary must be loaded before
        /// CreateVelocityProfilePlot, which reads its title keys.
        /// </summary>
        private void InitializeViewModel()
        {
            // SimpleIoc.Default.GetInstance returns the container's registered instance, so this
            // view model shares its state with other users of the same type.
            this.configDataVM =
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ConfigurationDataViewModel>();

            this.clientVisualState =
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<ClientVisualState>();

            // Only the dictionary current at this moment is kept. Later language changes arrive
            // through OnSettingsUpdated.
            this.languageDictionary =
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

            // The three handler delegates are created once here. Code that fetches them earlier
            // would get null.
            this.ControlsUpdatedEventHandler = new EventHandler<EventArgs<HashSet<CompositeID>>>(OnControlsUpdated);

            this.SettingsUpdatedEventHandler = new EventHandler<SettingsUpdatedEventArgs>(this.OnSettingsUpdated);

            this.DeviceConnectionStateChangedEventHandler = new EventHandler<EventArgs<DeviceConnectionState>>(OnDeviceConnectionStateChanged);

            // Built after the dictionary and handlers are in place. The series has no points until
            // UpdateOxyPlot runs.
            this.OxyPlotModel = this.CreateVelocityProfilePlot();
        }
        #endregion

        private static void OnDeviceConnectionStateChanged(object sender, EventArgs<DeviceConnectionState> args) { }

        /// <summary>
        /// Both flags can be set in the same call. Data is recomputed first and then the chart
        /// texts are translated.
        /// </summary>
        private void OnSettingsUpdated(object sender, SettingsUpdatedEventArgs args)
        {
            if (args.DataUpdated)
            {
                this.UpdateOxyPlot();
            }

            if (args.LanguageUpdated)
            {
                // Fetches the dictionary again because the stored reference still points to the
                // old language.
                this.languageDictionary =
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary;

                this.UpdateOxyPlotTexts();
            }
        }

        private static void OnControlsUpdated(object sender, EventArgs<HashSet<CompositeID>> args) { }

        /// <summary>
        /// Runs only once per load. It starts detection, tells the configuration view model the
        /// window is open, then sets the default focus and refreshes all bindings.
        /// </summary>
        private void OnSettingsWindowLoaded(RoutedEventArgs args)
        {
            // Stops repeated Loaded events from restarting server detection while the window is
            // already open.
            if (this.IsLoaded)
            {
                return;
            }

            // Same call as the auto detection command, so opening the window starts automatic
            // detection.
            this.configDataVM.StartServerDetection(true);
            this.configDataVM.SettingsWindowLoaded();

            // The default focus target is taken only when the event source is the Window.
            // Otherwise any earlier value is kept.
            Window window = args.Source as Window;
            if (window != null)
            {
                this.DefaultFocusedControl = window.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
            }

            if (this.DefaultFocusedControl != null)
            {
                this.DefaultFocusedControl.Focus();
            }

            // An empty property name tells WPF that every property changed, so all bindings read
            // their values again. This matters for properties that raise no notification of their
            // own.
            this.RaisePropertyChanged(string.Empty);
            // Set last so the guard above only takes effect after setup has fully run.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Resets the guard before notifying the configuration view model, so a reopened window
        /// goes through full setup.
        /// </summary>
        private void OnSettingsWindowUnloaded()
        {
            this.IsLoaded = false;
            this.configDataVM.SettingsWindowUnloaded();
        }

        #region OxyPlot

        /// <summary>
        /// Builds a chart with no zoom, no legend and two linear axes, coloured from theme
        /// resources with fixed fallbacks. Its element order is relied on elsewhere: Axes[0] is X,
        /// Axes[1] is Y, Series[0] is the line.
        /// </summary>
        private PlotModel CreateVelocityProfilePlot()
        {
            OxyColor oxyBackGroundColor = OxyColors.Black;
            OxyColor oxyAxisColor = OxyColors.Gray;
            OxyColor oxySeriesColor = OxyColors.White;

            // TryFindResource returns null for a missing key, which leaves the fallback colour in
            // place.
            object back = Application.Current.TryFindResource("FB_BackgroundColor");
            object axis = Application.Current.TryFindResource("FB_BackgroundHighlight");
            object curve = Application.Current.TryFindResource("FF_BorderBrush");

            // Each resource is cast to Color in turn. If the background is a Color but the axis
            // resource is a brush, the failed cast jumps to the catch: the background keeps its
            // theme colour while axis and series stay Gray and White.
            try
            {
                if (back != null)
                {
                    Color backColor = (Color)back;
                    oxyBackGroundColor = OxyColor.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);
                }

                if (axis != null)
                {
                    Color axisColor = (Color)axis;
                    oxyAxisColor = OxyColor.FromArgb(axisColor.A, axisColor.R, axisColor.G, axisColor.B);
                }

                if (curve != null)
                {
                    Color curveColor = (Color)curve;
                    oxySeriesColor = OxyColor.FromArgb(curveColor.A, curveColor.R, curveColor.G, curveColor.B);
                }
            }
            catch (Exception ex)
            {
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }

            // Title texts come from the dictionary with "as string", so a missing or non-string
            // entry gives a null title rather than an exception.
            PlotModel xyModel = new PlotModel
            {
                Title = this.languageDictionary["MotionSettings_VelProfileTitle"] as string,
                TitlePadding = 15.0,
                TitleColor = oxyAxisColor,
                IsLegendVisible = false,
                TitleHorizontalAlignment = OxyPlot.TitleHorizontalAlignment.CenteredWithinPlotArea,
                PlotAreaBorderThickness = new OxyThickness(0d),
                Background = oxyBackGroundColor
            };

            // The X and Y axes share every style setting except position and title. MinorTickSize
            // 0 hides minor ticks, and IsZoomEnabled false fixes the scale against mouse zoom.
            LinearAxis xAxis = new LinearAxis
            {
                Position = AxisPosition.Bottom,
                AxisTitleDistance = 15.0,
                Title = this.languageDictionary["MotionSettings_VelProfileX"] as string,
                AxislineColor = oxyAxisColor,
                AxislineStyle = OxyPlot.LineStyle.Solid,
                AxislineThickness = 2.0,
                MinorGridlineColor = oxyAxisColor,
                MajorGridlineColor = oxyAxisColor,
                MinorGridlineThickness = 1.0,
                MajorGridlineThickness = 1.0,
                MinorGridlineStyle = OxyPlot.LineStyle.None,
                MajorGridlineStyle = OxyPlot.LineStyle.Dot,
                MinorTickSize = 0.0,
                MajorTickSize = 7.0,
                TicklineColor = oxyAxisColor,
                TextColor = oxyAxisColor,
                TitleColor = oxyAxisColor,
                IsZoomEnabled = false
            };

            LinearAxis yAxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                AxisTitleDistance = 15.0,
                Title = this.languageDictionary["MotionSettings_VelProfileY"] as string,
                AxislineColor = oxyAxisColor,
                AxislineStyle = OxyPlot.LineStyle.Solid,
                AxislineThickness = 2.0,
                MinorGridlineColor = oxyAxisColor,
                MajorGridlineColor = oxyAxisColor,
                MinorGridlineThickness = 1.0,
                MajorGridlineThickness = 1.0,
                MinorGridlineStyle = OxyPlot.LineStyle.None,
                MajorGridlineStyle = OxyPlot.LineStyle.Dot,
                MinorTickSize = 0.0,
                MajorTickSize = 7.0,
                TicklineColor = oxyAxisColor,
                TextColor = oxyAxisColor,
                TitleColor = oxyAxisColor,
                IsZoomEnabled = false
            };

            // Added X first and Y second. UpdateOxyPlotTexts addresses them by these indexes.
            xyModel.Axes.Add(xAxis);
            xyModel.Axes.Add(yAxis);

            // With no interpolation the profile is drawn as straight segments.
            // CanTrackerInterpolatePoints false makes the tracker report only the actual corner
            // points.
            LineSeries lineSeries = new LineSeries
            {
                StrokeThickness = 2.0,
                Title = this.languageDictionary["MotionSettings_VelProfileT"] as string,
                InterpolationAlgorithm = null,
                CanTrackerInterpolatePoints = false,
                Color = oxySeriesColor
            };

            xyModel.Series.Add(lineSeries);

            return xyModel;
        }

        /// <summary>
        /// Recomputes the profile for the selected axis and hands it to the first series.
        /// InvalidatePlot(true) makes OxyPlot reread ItemsSource. A null profile leaves the series
        /// empty.
        /// </summary>
        internal void UpdateOxyPlot()
        {
            this.DataPoints = CalculateVelocityProfile();
            ((LineSeries)OxyPlotModel.Series[0]).ItemsSource = DataPoints;
            this.OxyPlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Rewrites all four texts from the current dictionary, using the same keys as
        /// CreateVelocityProfilePlot.
        /// </summary>
        private void UpdateOxyPlotTexts()
        {
            this.OxyPlotModel.Title = this.languageDictionary["MotionSettings_VelProfileTitle"] as string;

            // Index 0 is the bottom X axis and index 1 the left Y axis, matching the order they
            // were added in.
            this.OxyPlotModel.Axes[0].Title = this.languageDictionary["MotionSettings_VelProfileX"] as string;
            this.OxyPlotModel.Axes[1].Title = this.languageDictionary["MotionSettings_VelProfileY"] as string;

            ((LineSeries)OxyPlotModel.Series[0]).Title = this.languageDictionary["MotionSettings_VelProfileT"] as string;
            this.OxyPlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Builds a four-point trapezoid from the selected axis: ramp up from zero to Velocity,
        /// hold for 10 units of time, then ramp back down over the same time as the ramp up.
        /// </summary>
        private DataPoint[] CalculateVelocityProfile()
        {
            // With no selected axis there is nothing to plot, and UpdateOxyPlot clears the series.
            if (this.configDataVM.SelectedAxis == null)
            {
                return null;
            }

            try
            {
                // The first point stays at the origin. The other three are overwritten below.
                DataPoint[] points =
                    new DataPoint[4]
                    {
                        new DataPoint(0, 0),
                        new DataPoint(),
                        new DataPoint(),
                        new DataPoint()
                    };
                // Ramp time is Velocity / (Acceleration * 60). For Velocity 600 and Acceleration 5
                // this gives 600 / 300 = 2.
                double TotalTime = this.configDataVM.SelectedAxis.Axis.Velocity / (this.configDataVM.SelectedAxis.Axis.Acceleration * 60);
                points[1] = new DataPoint(TotalTime, this.configDataVM.SelectedAxis.Axis.Velocity);
                points[2] = new DataPoint(TotalTime + 10, this.configDataVM.SelectedAxis.Axis.Velocity);
                // Continuing that example, the points are (0,0), (2,600), (12,600) and (14,0).
                points[3] = new DataPoint(TotalTime * 2 + 10, 0);
                return points;
            }
            catch (Exception ex)
            {
                // Any exception while reading the axis data is logged, and no profile is shown.
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
                return null;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Forwards the control that raised the event, so the configuration view model can read its
        /// text.
        /// </summary>
        private void OnGCodeInitStringChanged(Control textControl)
        {
            this.configDataVM.GCodeInitStringChanged(textControl);
        }

        /// <summary>
        /// Lets the user pick an editor executable and stores it in EditorPath, then returns focus
        /// to the default control.
        /// </summary>
        private void OnDefineEditorPath()
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".exe";
            // A file dialog filter alternates description and pattern, joined by "|". The two
            // localized strings form that pair.
            StringBuilder filter = new StringBuilder();
            filter.Append(this.languageDictionary["LaunchingGCodeEditor"] as string);
            filter.Append("|");
            filter.Append(this.languageDictionary["GCodeEditorSelectionFilter"] as string);
            dlg.Filter = filter.ToString();

            bool? result = dlg.ShowDialog();
            // Accepts the choice only if the dialog was confirmed and the file exists on disk.
            if (result == true && File.Exists(dlg.FileName))
            {
                // Assigns only a different path, so picking the current editor again does not
                // write EditorPath.
                if (!this.configDataVM.EditorPath.Equals(dlg.FileName))
                {
                    this.configDataVM.EditorPath = dlg.FileName;
                }
            }

            // Focus goes back to the default control whether or not a file was chosen.
            this.DefaultFocusedControl.Focus();
        }

        /// <summary>
        /// Save first, then clear the change flag, then close through DialogResult. Closing before
        /// saving would leave settings unsaved.
        /// </summary>
        private void OnSettingsOk()
        {
            this.configDataVM.SaveSettings();
            // Cleared after saving so the view stops showing pending changes.
            this.configDataVM.IsChanged = false;
            this.DialogResult = true;
        }

        /// <summary>
        /// Reverts edits in the configuration view model before closing with a false result.
        /// </summary>
        private void OnSettingsCancel()
        {
            this.configDataVM.CancelSettings();
            this.configDataVM.IsChanged = false;
            this.DialogResult = false;
        }

        /// <summary>
        /// Shared by Apply. It does the same work as OK without setting DialogResult.
        /// </summary>
        private void ApplySettings()
        {
            this.configDataVM.SaveSettings();
            this.configDataVM.IsChanged = false;
        }

        private void OnSettingsApply()
        {
            this.ApplySettings();
        }

        /// <summary>
        /// The state argument is unused. The call only signals that something changed.
        /// </summary>
        private void OnSettingsChanged(object state)
        {
            this.configDataVM.OnSettingsChanged();
        }

        /// <summary>
        /// Records a motor change only for a non-null parameter and only while ClientVisualState
        /// reports settings as not busy.
        /// </summary>
        private void OnMotorSettingsChanged(object state)
        {
            if ((state != null) && !this.clientVisualState.SettingsAreBusy)
            {
                this.configDataVM.MotorSettingsUpdated = true;
            }
        }

        /// <summary>
        /// Runs validation on each text change without writing to the source, so errors show while
        /// typing. The value is committed later on Enter or on losing focus.
        /// </summary>
        private static void OnTextBoxChanged(RoutedEventArgs args)
        {
            TextBox textBox = args.Source as TextBox;
            if (textBox != null)
            {
                BindingExpression bexp = textBox.GetBindingExpression(TextBox.TextProperty);
                if (bexp != null)
                {
                    // ValidateWithoutUpdate applies the binding's validation rules to the current
                    // text while leaving the source property untouched.
                    bexp.ValidateWithoutUpdate();
                }
            }
        }

        /// <summary>
        /// Commits valid text when a text box loses focus. Invalid text is replaced by the source
        /// value, so the bad input is thrown away.
        /// </summary>
        private void OnControlLostFocus(RoutedEventArgs args)
        {
            TextBox c = args.Source as TextBox;
            if (c == null)
            {
                return;
            }

            if (this.CommitTextBinding(c))
            {
                // The motor name is the one text field that also marks the motor settings as
                // updated.
                if (c.Name.Equals("MotorNameTextBox"))
                {
                    this.configDataVM.MotorSettingsUpdated = true;
                }
            }
            else
            {
                BindingExpression bexp = c.GetBindingExpression(TextBox.TextProperty);
                if (bexp != null)
                {
                    // UpdateTarget copies the source value back into the box, which clears the
                    // rejected text.
                    bexp.UpdateTarget();
                }
            }
        }

        /// <summary>
        /// Expects the element to have a binding on TextBox.Text. Returns false, writing nothing,
        /// while the binding has a validation error. Otherwise it pushes the text and sets
        /// IsChanged even if the value is the same.
        /// </summary>
        private bool CommitTextBinding(FrameworkElement element)
        {
            BindingExpression bexp = element.GetBindingExpression(TextBox.TextProperty);
            if (bexp.HasError)
            {
                return false;
            }

            bexp.UpdateSource();
            // Set on every successful commit, so a commit with an unchanged value still counts as
            // a change.
            this.configDataVM.IsChanged = true;
            return true;
        }

        /// <summary>
        /// Climbs through ContentControl ancestors, found by HelperMethods.FindVisualParent, until
        /// one has FocusedElementOnEnter set. That element gets focus and wasForced becomes true.
        /// If no ancestor has it, wasForced is false.
        /// </summary>
        private static void FocusElementOnEnter(object fromElement, out bool wasForced)
        {
            ContentControl focusedControl
                        = HelperMethods.FindVisualParent<ContentControl>(fromElement as DependencyObject);

            while (focusedControl != null)
            {
                FrameworkElement targetElement =
                    focusedControl.GetValue(AttachedProperties.FocusedElementOnEnterProperty)
                    as FrameworkElement;


                if (targetElement != null)
                {
                    targetElement.Focus();
                    wasForced = true;
                    return;
                }

                // The search continues from the ContentControl just checked, so the closest
                // ancestor that sets the property wins.
                focusedControl = HelperMethods.FindVisualParent<ContentControl>(focusedControl as DependencyObject);
            }

            // Reached only when the climb runs out of ancestors without finding a target.
            wasForced = false;

        }

        /// <summary>
        /// On Enter, a valid value is committed and focus moves to the target configured for Enter,
        /// or else to the default control. Invalid text stays in the box, fully selected.
        /// </summary>
        private void OnTextBoxValueEntered(TextBox textControl)
        {
            if (this.CommitTextBinding(textControl))
            {
                bool wasForced;
                FocusElementOnEnter(textControl, out wasForced);

                if (!wasForced && this.DefaultFocusedControl != null)
                {
                    this.DefaultFocusedControl.Focus();
                }
            }
            else
            {
                // Queued through the dispatcher so the selection happens after the current key
                // event finishes. That lets the user type over the whole invalid value.
                Application.Current.Dispatcher.BeginInvoke(new Action(textControl.SelectAll), new object[0]);
            }
        }

        /// <summary>
        /// Joins the three dotted strings with one more dot each. A four-part address, a four-part
        /// mask and a four-part gateway become one twelve-part dotted string.
        /// </summary>
        private static string JoinNetworkSettings(string address, string mask, string gate)
        {
            return string.Concat(new string[] { address, ".", mask, ".", gate });
        }

        /// <summary>
        /// Prepares the IP fields for a network edit, saves the current connection state, and
        /// switches to ShowSettings.
        /// </summary>
        private void OnEditRequested(bool useDeviceAddress)
        {
            if (useDeviceAddress)
            {
                this.IpAddress = this.configDataVM.SelectedDevice.IpAddress;
            }
            else
            {
                // Needs a dotted server address with at least four parts, and a fourth part that
                // Convert.ToByte can parse (0 to 255). Otherwise an exception is thrown.
                string[] parts = this.configDataVM.SelectedDevice.ServerIpAddress.Split('.');
                byte lastPart = Convert.ToByte(parts[3]);

                // The last part is moved by one so the new address differs from the server's: 10
                // becomes 11, 254 becomes 253, 255 becomes 254. Neither branch can produce 255.
                if (lastPart >= 254)
                {
                    lastPart--;
                }
                else
                {
                    lastPart++;
                }

                this.IpAddress = string.Format("{0}.{1}.{2}.{3}", parts[0], parts[1], parts[2], lastPart);
            }

            // An empty device mask is replaced by the server's mask so the edit form starts with a
            // value.
            this.IpMask = this.configDataVM.SelectedDevice.IpMask.Equals(string.Empty) ?
                this.configDataVM.SelectedDevice.ServerIpMask : this.configDataVM.SelectedDevice.IpMask;
            this.IpGate = this.configDataVM.SelectedDevice.IpGate;

            // Saved before the switch so OnCancelRequested can return to it.
            this.previousConnectionState = this.configDataVM.DeviceConnState;
            this.configDataVM.SetDeviceConnectionState(DeviceConnectionState.ShowSettings, true);
        }

        /// <summary>
        /// Moves focus away, marks the device as Connecting, then raises a network settings action
        /// with either the user's values or PMConstants.DefaultIPAddress in all three parts.
        /// </summary>
        private void OnApplyRequested(bool applyUserSettings)
        {
            // Focus moves before the state change and before the fields are read, so a text box
            // being edited loses focus first.
            if (this.DefaultFocusedControl != null)
            {
                this.DefaultFocusedControl.Focus();
            }

            // The state changes before the action is raised, so the UI shows Connecting while the
            // request is handled.
            this.configDataVM.SetDeviceConnectionState(DeviceConnectionState.Connecting, true);

            if (applyUserSettings)
            {
                // The payload is the joined address, mask and gateway from the edit fields.
                ExtensionMethods.Raise(this.ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.DevNetworkSettingsID,
                                            0, JoinNetworkSettings(this.IpAddress, this.IpMask, this.IpGate), CMDModifiers.None)));
            }
            else
            {
                // The same constant is used for address, mask and gateway.
                ExtensionMethods.Raise(this.ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.DevNetworkSettingsID,
                                            0, JoinNetworkSettings(PMConstants.DefaultIPAddress,
                                                PMConstants.DefaultIPAddress, PMConstants.DefaultIPAddress), CMDModifiers.None)));
            }
        }

        /// <summary>
        /// Gives keyboard focus to the text box passed by the view when the static IP option is
        /// chosen.
        /// </summary>
        private static void OnDevStaticIpSelected(TextBox textControl)
        {
            textControl.Focus();
        }

        /// <summary>
        /// Ends a network edit: it may reset the device list selection, returns focus, and restores
        /// the saved connection state.
        /// </summary>
        private void OnCancelRequested()
        {
            // The selection goes back to the first device only when the state is not ShowSettings
            // and the device view has items. MoveCurrentToPosition(0) needs at least one item.
            if (this.configDataVM.DeviceConnState != DeviceConnectionState.ShowSettings &&
                this.configDataVM.AllDevicesView != null &&
                !this.configDataVM.AllDevicesView.IsEmpty)
            {
                this.configDataVM.AllDevicesView.MoveCurrentToPosition(0);
            }

            if (this.DefaultFocusedControl != null)
            {
                this.DefaultFocusedControl.Focus();
            }

            // Restores the state saved by OnEditRequested, or the enum default if no edit was
            // started.
            this.configDataVM.SetDeviceConnectionState(this.previousConnectionState, true);
        }

        /// <summary>
        /// Focus() does nothing on an element whose Focusable is false, so focusability is turned
        /// on first.
        /// </summary>
        private static void OnEditTextBox(TextBox textControl)
        {
            textControl.Focusable = true;
            textControl.Focus();
        }

        /// <summary>
        /// Asks for a license file and, if it gives non-empty text, sends that text as a license
        /// key action.
        /// </summary>
        private void OnOpenLicense()
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".ini";
            StringBuilder filter = new StringBuilder();
            filter.Append(this.languageDictionary["Licenses_Select_ZipFileArgument"] as string);
            filter.Append("|");
            filter.Append(this.languageDictionary["GCodeEditorSelectionFilter"] as string);
            dlg.Filter = filter.ToString();

            bool? result = dlg.ShowDialog();
            // A cancelled or closed dialog (false or null) ends the method with no action.
            if (result != true)
            {
                return;
            }

            // A null or empty result from LoadLicenseFile means no action is raised.
            string licenseInfo = FileOperations.Instance.LoadLicenseFile(dlg.FileName);
            if (!string.IsNullOrEmpty(licenseInfo))
            {
                ExtensionMethods.Raise(this.ControlActionDone, this, new EventArgs<ControlAction>(new ControlAction(PMID.DevLicenseKeyID,
                                        0, licenseInfo, CMDModifiers.None)));
            }
        }

        private void OnCopyLicenseRequestKey()
        {
            this.configDataVM.CopyLicenseRequestKey();
        }

        /// <summary>
        /// Only the text box named LicenseRequestKeyTextBox has copy handling. Other text boxes are
        /// ignored.
        /// </summary>
        private void OnCopyText(TextBox textControl)
        {
            if (textControl.Name.Equals("LicenseRequestKeyTextBox"))
            {
                this.OnCopyLicenseRequestKey();
            }
        }

        /// <summary>
        /// Tells the configuration view model which tab is being left. It passes RemovedItems[0],
        /// not the newly selected tab.
        /// </summary>
        private void OnTabControlSelectionChanged(SelectionChangedEventArgs args)
        {
            // SelectionChanged bubbles up from nested selectors such as combo boxes and data
            // grids. The Source check keeps only the TabControl's own changes.
            if (args.Source is TabControl &&
                args.RemovedItems != null &&
                args.RemovedItems.Count > 0)
            {
                // "as TabItem" gives null when the tab control holds data items instead of TabItem
                // containers, and that null is passed on.
                TabItem item = args.RemovedItems[0] as TabItem;
                this.configDataVM.SelectSettingsTab(item);
            }
        }

        /// <summary>
        /// While a server is available, records whether the grid's ItemsSource binding is still
        /// updating, using UtilityMethods.IsBindingUpdating.
        /// </summary>
        private void OnDataGridLoaded(DataGrid dataGrid)
        {
            if (this.clientVisualState.ServerAvailable)
            {
                BindingExpression bexp = BindingOperations.GetBindingExpression(dataGrid, ItemsControl.ItemsSourceProperty);
                this.clientVisualState.DataGridUpdating = UtilityMethods.IsBindingUpdating(bexp);
            }
        }

        /// <summary>
        /// Same check as on load, run each time a binding target on the grid is updated.
        /// </summary>
        private void OnDataGridTargetUpdated(DataTransferEventArgs args)
        {
            if (this.clientVisualState.ServerAvailable)
            {
                BindingExpression bexp = BindingOperations.GetBindingExpression(args.Source as DataGrid, args.Property);
                this.clientVisualState.DataGridUpdating = UtilityMethods.IsBindingUpdating(bexp);
            }
        }

        /// <summary>
        /// Before the row is selected, a LostFocus event is raised on the focused text box. This
        /// runs its lost-focus commit even though keyboard focus has not moved.
        /// </summary>
        private static void OnDataGridSelectionChanged(MouseButtonEventArgs args)
        {
            // Raising the routed event by hand runs LostFocus handlers, such as the commit
            // command, while Keyboard.FocusedElement stays the same.
            if (Keyboard.FocusedElement is TextBox)
            {
                Keyboard.FocusedElement.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));
            }

            // Needs args.Source to be the DataGrid. ContainerFromElement finds the row holding the
            // clicked element, or null when the click was outside any row.
            DataGridRow dataGridRow = ItemsControl.ContainerFromElement((DataGrid)args.Source, args.OriginalSource as DependencyObject) as DataGridRow;
            if (dataGridRow != null)
            {
                dataGridRow.IsSelected = true;
            }
        }

        #endregion

        #region Settings import / export

        /// <summary>
        /// Searches every loaded assembly for classes implementing ISettingsSerializer and tries
        /// each in the order reflection returns them. The first whose CanHandle accepts the file
        /// wins. An empty name, no match or any exception gives null.
        /// </summary>
        private static ISettingsSerializer FindSettingsSerializer(string fileName)
        {
            ISettingsSerializer found = null;
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    // The IsClass filter drops the interface itself and any other interface types,
                    // which cannot be instantiated.
                    Type[] types = AppDomain.CurrentDomain.GetAssemblies()
                        .SelectMany(assembly => assembly.GetTypes())
                        .Where(type => typeof(ISettingsSerializer).IsAssignableFrom(type))
                        .Where(type => type.IsClass)
                        .ToArray();

                    // Each candidate is created with its parameterless constructor and given the
                    // file name before CanHandle is asked, so CanHandle can inspect the file.
                    foreach (Type type in types)
                    {
                        ISettingsSerializer serializer = (ISettingsSerializer)Activator.CreateInstance(type);
                        serializer.SetFileName(fileName);
                        if (serializer.CanHandle())
                        {
                            found = serializer;
                            PMExceptionHandler.LogMessage("Settings file handler found: " + serializer.Name, PMExceptionHandler.Level.Info, "");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any candidate ends the whole search, and null is returned.
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }

            return found;
        }

        /// <summary>
        /// Shows the open dialog on the current thread, then finds a serializer and imports in a
        /// task from UtilityMethods.StartNewTask. The result is only logged here, and
        /// ImportSettings shows the messages.
        /// </summary>
        private void OnSettingsImport()
        {
            PMExceptionHandler.LogMessage("Settings import requested", PMExceptionHandler.Level.Info, "");

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".cfg";
            dlg.Filter = this.GetSettingsFileFilter();
            // RestoreDirectory makes the dialog restore the process's current directory after it
            // closes.
            dlg.RestoreDirectory = true;

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                // The lambda captures the dialog and reads FileName inside the task, after the
                // dialog has closed.
                UtilityMethods.StartNewTask(() =>
                {
                    PMExceptionHandler.LogMessage("Importing settings from " + dlg.FileName, PMExceptionHandler.Level.Info, "");
                    bool imported = this.ImportSettings(FindSettingsSerializer(dlg.FileName));
                    PMExceptionHandler.LogMessage("Settings import " + (imported ? "succeeded" : "failed"), PMExceptionHandler.Level.Info, "");
                }, null);
            }
        }

        /// <summary>
        /// Export always uses DefaultSettingsSerializer, while import searches for a serializer
        /// that can handle the chosen file.
        /// </summary>
        private void OnSettingsExport()
        {
            PMExceptionHandler.LogMessage("Settings export requested", PMExceptionHandler.Level.Info, "");

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "Settings";
            dlg.DefaultExt = ".cfg";
            dlg.Filter = this.GetSettingsFileFilter();

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                UtilityMethods.StartNewTask(() =>
                {
                    PMExceptionHandler.LogMessage("Exporting settings to " + dlg.FileName, PMExceptionHandler.Level.Info, "");
                    // Writes the current local settings copy to the chosen path. ExportSettings
                    // shows the messages.
                    bool exported = this.ExportSettings(new DefaultSettingsSerializer(), dlg.FileName);
                    PMExceptionHandler.LogMessage("Settings export " + (exported ? "succeeded" : "failed"), PMExceptionHandler.Level.Info, "");
                }, null);
            }
        }

        /// <summary>
        /// Three outcomes, each with a message: no serializer, serializer refused, or success.
        /// Success replaces the local settings copy and sets IsChanged. This method does not save;
        /// OK and Apply save through SaveSettings.
        /// </summary>
        private bool ImportSettings(ISettingsSerializer serializer)
        {
            bool imported = false;
            try
            {
                if (serializer == null)
                {
                    PMExceptionHandler.LogMessage("No settings file handler found", PMExceptionHandler.Level.Error, "");
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ImportUnsupported"] as string, MessageBoxImage.Error);
                }
                else if (!serializer.Import())
                {
                    PMExceptionHandler.LogMessage("Settings import failed", PMExceptionHandler.Level.Error, "");
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ImportError"] as string, MessageBoxImage.Error);
                }
                else
                {
                    // The whole local copy is replaced, so edits made before the import are lost.
                    this.configDataVM.ServerSettingsLocalCopy = serializer.GetImportedConfig();
                    this.configDataVM.IsChanged = true;
                    imported = true;
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ImportSuccess"] as string, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including from GetImportedConfig or the message display, is
                // reported as an import error and gives false.
                imported = false;
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ImportError"] as string, MessageBoxImage.Error);
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }

            return imported;
        }

        /// <summary>
        /// Fails with the same export error message when there is no serializer, no local settings
        /// copy, or a false result from Export. It returns true only after the success message.
        /// </summary>
        private bool ExportSettings(ISettingsSerializer serializer, string fileName)
        {
            bool exported = false;
            try
            {
                if (serializer == null)
                {
                    PMExceptionHandler.LogMessage("No settings file handler available", PMExceptionHandler.Level.Error, "");
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ExportError"] as string, MessageBoxImage.Error);
                }
                else if (this.configDataVM.ServerSettingsLocalCopy == null)
                {
                    PMExceptionHandler.LogMessage("No settings to export", PMExceptionHandler.Level.Error, "");
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ExportError"] as string, MessageBoxImage.Error);
                }
                else if (!serializer.Export(this.configDataVM.ServerSettingsLocalCopy, fileName))
                {
                    PMExceptionHandler.LogMessage("Settings export failed", PMExceptionHandler.Level.Error, "");
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ExportError"] as string, MessageBoxImage.Error);
                }
                else
                {
                    exported = true;
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ExportSuccess"] as string, MessageBoxImage.Information);
                }
            }
            catch (Exception ex)
            {
                exported = false;
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<MainWindowViewModel>().ShowServerError(this.languageDictionary["Settings_ExportError"] as string, MessageBoxImage.Error);
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, "");
            }

            return exported;
        }

        /// <summary>
        /// Builds a "description|pattern" filter pair used by both the import and export dialogs.
        /// </summary>
        private string GetSettingsFileFilter()
        {
            StringBuilder filter = new StringBuilder(this.languageDictionary["Settings_FileFilter"] as string);
            filter.Append("|");
            filter.Append(this.languageDictionary["GCodeEditorSelectionFilter"] as string);
            return filter.ToString();
        }

        #endregion

        #region Gestures

        /// <summary>
        /// Return accepts and Escape drops a gesture edit, in both cases by moving focus away so
        /// OnGestureControlLostFocus decides. Both keys are marked handled and do not reach the
        /// text box.
        /// </summary>
        private void OnPreviewGestureKeyDown(KeyEventArgs args)
        {
            Key key = args.Key;

            // Return leaves Tag null. If there is no validation error, the lost-focus handler then
            // accepts the gesture.
            if (key.Equals(Key.Return))
            {
                if (this.DefaultFocusedControl != null)
                {
                    this.DefaultFocusedControl.Focus();
                }

                args.Handled = true;
                return;
            }

            // Escape marks the box through Tag, so the lost-focus handler treats it like an
            // invalid edit.
            if (key.Equals(Key.Escape))
            {
                TextBox textBox = args.Source as TextBox;
                if (textBox != null)
                {
                    // Any non-null object works as the marker. OnGestureControlLostFocus only
                    // tests Tag for null and clears it.
                    textBox.Tag = new object();
                }

                if (this.DefaultFocusedControl != null)
                {
                    this.DefaultFocusedControl.Focus();
                }

                args.Handled = true;
                return;
            }

            // All other keys, including modifiers, are passed on for gesture capture.
            this.configDataVM.HandleGestureKeyDown(args);
        }

        /// <summary>
        /// Ends gesture editing. A Tag marker or a validation error sends true to
        /// OnGestureManagement. Otherwise it sends false and marks settings changed.
        /// </summary>
        private void OnGestureControlLostFocus(RoutedEventArgs args)
        {
            // Cleared before the source check, so editing ends even when the source is not a
            // TextBox.
            this.clientVisualState.IsEditingGesture = false;

            TextBox c = args.Source as TextBox;
            if (c == null)
            {
                return;
            }

            // Clearing Tag resets the Escape marker so the next edit of the same box starts
            // unmarked.
            if (c.Tag != null || Validation.GetHasError(c))
            {
                c.Tag = null;
                this.configDataVM.OnGestureManagement(true);
            }
            else
            {
                // Only a clean, non-escaped edit counts as a settings change.
                this.configDataVM.OnGestureManagement(false);
                this.configDataVM.IsChanged = true;
            }
        }

        /// <summary>
        /// Key releases go straight to the configuration view model, with no Return or Escape
        /// handling.
        /// </summary>
        private void OnPreviewGestureKeyUp(KeyEventArgs args)
        {
            this.configDataVM.HandleGestureKeyUp(args);
        }

        /// <summary>
        /// A null control is ignored. Otherwise the editing flag is set before focus moves, so key
        /// handling already sees editing as active.
        /// </summary>
        private void OnGestureEditRequested(TextBox textControl)
        {
            if (textControl != null)
            {
                this.clientVisualState.IsEditingGesture = true;
                textControl.Focusable = true;
                textControl.Focus();
            }
        }

        #endregion

        #region Motors

        /// <summary>
        /// The CanAddMotor predicate gates this command. The add itself is done in the
        /// configuration view model.
        /// </summary>
        private void OnMotorAdd()
        {
            this.configDataVM.OnMotorAdd();
        }

        /// <summary>
        /// True only with a local settings copy whose motor count is below MotorsMax. With
        /// MotorsMax 4, three motors allow an add and four do not.
        /// </summary>
        private bool CanAddMotor()
        {
            return this.configDataVM.ServerSettingsLocalCopy != null && this.configDataVM.ServerSettingsLocalCopy.Device.Motors.Count < this.configDataVM.ServerSettingsLocalCopy.Device.MotorsMax;
        }

        private void OnMotorRemove()
        {
            this.configDataVM.OnMotorRemove();
        }

        /// <summary>
        /// True only with a local settings copy that has at least one motor.
        /// </summary>
        private bool CanRemoveMotor()
        {
            return this.configDataVM.ServerSettingsLocalCopy != null && this.configDataVM.ServerSettingsLocalCopy.Device.Motors.Count > 0;
        }

        #endregion

        #region ServerAutoDetect

        /// <summary>
        /// The detectionStart argument is ignored. The call always passes true, the same as window
        /// loading.
        /// </summary>
        private void OnServerAutoDetection(bool detectionStart)
        {
            this.configDataVM.StartServerDetection(true);
        }

        /// <summary>
        /// The detectionStart argument is ignored here too. False is passed to
        /// StartServerDetection.
        /// </summary>
        private void OnServerManualDetection(bool detectionStart)
        {
            this.configDataVM.StartServerDetection(false);
        }
        #endregion
    }
}
