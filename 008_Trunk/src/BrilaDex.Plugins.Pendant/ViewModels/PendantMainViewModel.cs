/*
 * Runs the pendant plugin's main settings window: it lists discovered pendant devices, filters the
 * saved profiles down to those that fit the chosen device and the host's current general module,
 * and hands the chosen profile to a per-device controller view model taken from SimpleIoc. All
 * edits go to a deep-cloned local copy of the plugin settings. OK and Apply assign that copy back
 * to the shared PendantControls and raise ApplyPluginSettings, while Cancel just closes the
 * window. Device discovery is a round trip: a user event asks for devices and a later core event
 * delivers them, which then drives device, profile and controller selection. The profile
 * collection and its view are rebuilt under one lock, with the view's CurrentChanged handler
 * detached so that rebuilds do not count as user choices.
 */
namespace BrilaDex.Plugins.Pendant.ViewModels
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using GalaSoft.MvvmLight.Ioc;
    using BrilaDex.GUI.Shared.Enumerations;
    using BrilaDex.GUI.Shared.Helpers;
    using BrilaDex.GUI.Shared.Helpers.OsInterop;
    using BrilaDex.GUI.Shared.Models;
    using BrilaDex.Plugins.Pendant.Abstract;
    using BrilaDex.Plugins.Pendant.Core;
    using BrilaDex.Plugins.Pendant.Helpers;
    using BrilaDex.Plugins.Pendant.Models;
    using BrilaDex.Plugins.Pendant.Persistence;
    using BrilaDex.Plugins.Pendant.Views;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using EventArgs = System.EventArgs;

    /// <summary>
    /// Publishes user events (device requests, apply requests) through UserEventFired and handles
    /// core events through CoreEventsHandler, marshalling them onto the dispatcher before touching
    /// bound state.
    /// </summary>
    public class PendantMainViewModel : ViewModelBase, IUserEventsPublisher, ICoreEventsSubscriber
    {
        /// <summary>
        /// Set in Initialize to HandleCoreEvents, so it stays null when the constructor skips
        /// Initialize at design time.
        /// </summary>
        public EventHandler<EventArgs<CoreEventContext>> CoreEventsHandler { get; private set; }
        /// <summary>
        /// Set in Initialize to HandleLanguageChanged, which only refreshes the cached resource
        /// dictionary.
        /// </summary>
        public EventHandler<System.EventArgs> LanguageChangedEventHandler { get; private set; }

        /// <summary>
        /// Debounces window resizing: StartResizeTimer restarts it on every SizeChanged, and its
        /// Tick handler stops it and pushes the window state once, 150 ms after the last resize
        /// event.
        /// </summary>
        private DispatcherTimer _resizeTimer = new DispatcherTimer {
            Interval = new TimeSpan(0, 0, 0, 0, 150),
            IsEnabled = false
        };
        /// <summary>
        /// Guards the rebuild of _availableProfiles together with the attach and detach of
        /// CurrentProfileChanged on the view, in both Initialize and UpdateAvailableProfiles.
        /// </summary>
        private object lockerProfiles = new object();
        // A copy of resource dictionary
        private ResourceDictionary curDict;
        /// <summary>
        /// Read from the main window's DefaultFocusedElement attached property in MainWindowLoaded.
        /// TextBoxValueEntered uses it as the fallback focus target when no ancestor names an
        /// element to focus after Enter.
        /// </summary>
        private FrameworkElement defaultFocusedElement;
        /// <summary>
        /// Kept so that MainWindowLoaded can unhook SizeChanged from a previously loaded window
        /// before hooking the new one.
        /// </summary>
        private Window mainWindow;

        /// <summary>
        /// Working copy of the plugin settings, filled by UpdateSettingsLocalCopy. If
        /// controls.PendantSettings was null it stays null, and every branch that writes settings
        /// checks for that first.
        /// </summary>
        private PendantConfig _pendantSettingsLocalCopy = null;
        public event EventHandler<EventArgs<UserEventContext>> UserEventFired;
        /// <summary>
        /// Copies the delegate into a local so that a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected void OnUserEventFired(UserEventContext data)
        {
            EventHandler<EventArgs<UserEventContext>> handler = UserEventFired;
            if (handler != null) handler(this, new EventArgs<UserEventContext>(data));
        }
        /// <summary>
        /// Reads the live host value from PendantControls by its control id. The unboxing cast
        /// needs the stored value to be a boxed double, or it throws InvalidCastException. Bindings
        /// refresh when UpdateSubscribedControls sees PMID.FRMinID, through
        /// subscribedControlsProps.
        /// </summary>
        public double FRMin
        {
            get
            {
                return (double)controls.GetHostControlValue(PMID.FRMinID);
            }
            set
            {
                return;
            }
        }
        /// <summary>
        /// Same as FRMin, keyed by PMID.FRMaxID. Change notifications arrive only through
        /// subscribedControlsProps and UpdateMinMaxValues.
        /// </summary>
        public double FRMax
        {
            get
            {
                return (double)controls.GetHostControlValue(PMID.FRMaxID);
            }
            set
            {
                return;
            }
        }
        // Validation
        private BooleanOperator _hasValidationError = new BooleanOperator(2, BooleanOperator.Operations.OR);
        /// <summary>
        /// True only when a device is selected and its type is ObneVik. Both code paths that change
        /// the selected device raise this property alongside SelectedDevice.
        /// </summary>
        public bool SettingsAvailable
        {
            get
            {
                bool available = false;
                if (_selectedDevice != null && _selectedDevice.Type == PendantInputType.ObneVik)
                {
                    available = true;
                }
                return available;
            }
        }
        /// <summary>
        /// Built with two inputs joined by OR; in this class only input 0 is driven, by
        /// TextBoxChanged, from the current text box's validation state.
        /// </summary>
        public BooleanOperator HasValidationError
        {
            get
            {
                return _hasValidationError;
            }
        }
        /// <summary>
        /// The list is shared through PendantControls. Initialize adds a single "not selected"
        /// entry only when the list is empty, so creating this view model again does not add it
        /// twice.
        /// </summary>
        public ObservableCollection<ControlActionData> AvailableActions
        {
            get
            {
                return controls.ActionsAvailable;
            }
        }
        private ObservableCollection<PendantDevice> _connectedDevices = new ObservableCollection<PendantDevice>();
        private ObservableCollection<IPendantProfile> _availableProfiles = new ObservableCollection<IPendantProfile>();
        /// <summary>
        /// Null until Initialize creates it over AvailableProfiles. Moving its current item is how
        /// the user's profile choice reaches SelectedProfile, through CurrentProfileChanged.
        /// </summary>
        public ICollectionView AvailableProfilesMainView
        {
            get
            {
                return _availableProfilesMainView;
            }
        }
        private PendantDevice _selectedDevice = null;
        /// <summary>
        /// The setter is the user-driven path. It records the device as LastKnownDevice in the
        /// local copy and marks the settings dirty, and only a non-null device is recorded.
        /// UpdateSelectedDevice writes the field directly, so automatic selection after discovery
        /// neither marks IsChanged nor overwrites the last known device.
        /// </summary>
        public PendantDevice SelectedDevice
        {
            get
            {
                return _selectedDevice;
            }
            set
            {
                if (_selectedDevice != value)
                {
                    _selectedDevice = value;
                    if (PendantSettingsLocalCopy != null && value != null)
                    {
                        PendantSettingsLocalCopy.System.LastKnownDevice = value;
                        IsChanged = true;
                    }
                    // Runs even when the new value is null; UpdateAvailableProfiles then leaves
                    // the profile list as it was.
                    UpdateAvailableProfiles(_selectedDevice);
                    RaisePropertyChanged("SelectedDevice");
                    RaisePropertyChanged("SettingsAvailable");
                }
            }
        }
        private IPendantProfile _selectedProfile = null;
        /// <summary>
        /// Null is ignored, so a view whose current item drops to null during Clear cannot wipe the
        /// selection. There is no equality check, so setting the same profile again still raises
        /// the change and writes LastUsedProfiles.
        /// </summary>
        public IPendantProfile SelectedProfile
        {
            get
            {
                return _selectedProfile;
            }
            set
            {
                if (value != null)
                {
                    _selectedProfile = value;
                    if (PendantSettingsLocalCopy != null && value != null)
                    {
                        // If for instance PPC or PR has maximized main window on top let
                        // profiles for PPC only to be set
                        ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                        // Only keys that already exist are updated, so a general module missing
                        // from LastUsedProfiles never gets an entry here and its choice is not
                        // remembered.
                        if (PendantSettingsLocalCopy.System.LastUsedProfiles.ContainsKey(generalMode))
                        {
                            PendantSettingsLocalCopy.System.LastUsedProfiles[generalMode] = _selectedProfile.Id;
                            IsChanged = true;
                        }
                    }
                    RaisePropertyChanged("SelectedProfile");
                }
            }
        }
        public ObservableCollection<PendantDevice> ConnectedDevices
        {
            get
            {
                return _connectedDevices;
            }
        }
        public ObservableCollection<IPendantProfile> AvailableProfiles
        {
            get
            {
                return _availableProfiles;
            }
        }
        private ICollectionView _availableProfilesMainView;
        private ICommand _MainWindowLoadedCommand;
        private ICommand _ImportSettingsCommand;
        private ICommand _ExportSettingsCommand;
        private ICommand _SettingsOKCommand;
        private ICommand _SettingsCancelCommand;
        private ICommand _SettingsApplyCommand;
        private ICommand _SelectedProfileChangedCommand;
        private ICommand _TextBoxChangedCommand;
        private ICommand _ControlLostFocusCommand;
        private ICommand _TextBoxValueEnteredCommand;
        private ICommand _RediscoverSupportedDevicesCommand;
        private ICommand _ChangeDeviceSettingsCommand;
        private ICommand _AddNewProfileCommand;
        private ICommand _RemoveSelectedProfileCommand;
        private ICommand _DataGridBindingTargetUpdatedCommand;

        /// <summary>
        /// Maps control ids to the property names raised when a subscribed-controls update contains
        /// those ids. A new live-bound property needs an entry here to refresh.
        /// </summary>
        private Dictionary<CompositeID, string> subscribedControlsProps = new Dictionary<CompositeID, string>
                                                                            {
                                                                                { PMID.FRMinID, "FRMin" },
                                                                                { PMID.FRMaxID, "FRMax" }
                                                                            };

        /// <summary>
        /// These three are resolved when the field initializers run, before the constructor body
        /// and also at design time. The types must therefore be registered in SimpleIoc before this
        /// view model is created.
        /// </summary>
        private PendantControls controls = SimpleIoc.Default.GetInstance<PendantControls>();
        private PendantVisualState visualState = SimpleIoc.Default.GetInstance<PendantVisualState>();
        private PendantProfileFactory profileFactory = SimpleIoc.Default.GetInstance<PendantProfileFactory>();
        /// <summary>
        /// Resolved per device type in SelectedProfileChanged. Until a supported profile has been
        /// chosen it is null, and both AvailableControlsUpdated and subscribed-control updates are
        /// dropped.
        /// </summary>
        private IPendantControllerViewModel controllerVM;
        public PendantMainViewModel()
        {
            // In the designer, Initialize is skipped, so no resource lookup, controller
            // registration or profile setup runs. Commands and the collections still exist, but
            // AvailableProfilesMainView stays null.
            if (!(LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                Initialize();
            }
        }
        private bool? _dialogResult;
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }
            set
            {
                if (_dialogResult != value)
                {
                    _dialogResult = value;
                    RaisePropertyChanged("DialogResult");
                }
            }
        }
        /// <summary>
        /// Set by user device and profile choices and by committed text boxes. OK, Cancel and Apply
        /// clear it.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
            set
            {
                if (_isChanged != value)
                {
                    _isChanged = value;
                    RaisePropertyChanged("IsChanged");
                }
            }
        }
        /// <summary>
        /// The setter raises no change notification, so bindings to this property are not refreshed
        /// when the copy is replaced.
        /// </summary>
        public PendantConfig PendantSettingsLocalCopy
        {
            get
            {
                return _pendantSettingsLocalCopy;
            }
            set
            {
                _pendantSettingsLocalCopy = value;
            }
        }
        /// <summary>
        /// Each command is created on first access and cached, so every binding gets the same
        /// instance. MainWindowLoaded expects the Loaded event args, whose Source must be the
        /// window.
        /// </summary>
        public ICommand MainWindowLoadedCommand
        {
            get
            {
                return _MainWindowLoadedCommand ?? (_MainWindowLoadedCommand = new RelayCommand<RoutedEventArgs>(MainWindowLoaded));
            }
        }
        public ICommand ImportSettingsCommand
        {
            get
            {
                return _ImportSettingsCommand ?? (_ImportSettingsCommand = new RelayCommand(ImportSettings));
            }
        }
        public ICommand ExportSettingsCommand
        {
            get
            {
                return _ExportSettingsCommand ?? (_ExportSettingsCommand = new RelayCommand(ExportSettings));
            }
        }
        public ICommand SettingsOKCommand
        {
            get
            {
                return _SettingsOKCommand ?? (_SettingsOKCommand = new RelayCommand(SettingsOK));
            }
        }
        public ICommand SettingsCancelCommand
        {
            get
            {
                return _SettingsCancelCommand ?? (_SettingsCancelCommand = new RelayCommand(SettingsCancel));
            }
        }
        public ICommand SelectedProfileChangedCommand
        {
            get
            {
                return _SelectedProfileChangedCommand ?? (_SelectedProfileChangedCommand = new RelayCommand(SelectedProfileChanged));
            }
        }
        public ICommand SettingsApplyCommand
        {
            get
            {
                return _SettingsApplyCommand ?? (_SettingsApplyCommand = new RelayCommand(SettingsApply));
            }
        }
        public ICommand TextBoxChangedCommand
        {
            get
            {
                return _TextBoxChangedCommand ?? (_TextBoxChangedCommand = new RelayCommand<RoutedEventArgs>(TextBoxChanged));
            }
        }
        public ICommand ControlLostFocusCommand
        {
            get
            {
                return _ControlLostFocusCommand ?? (_ControlLostFocusCommand = new RelayCommand<RoutedEventArgs>(ControlLostFocus));
            }
        }
        public ICommand TextBoxValueEnteredCommand
        {
            get
            {
                return _TextBoxValueEnteredCommand ?? (_TextBoxValueEnteredCommand = new RelayCommand<TextBox>(TextBoxValueEntered));
            }
        }
        public ICommand RediscoverSupportedDevicesCommand
        {
            get
            {
                return _RediscoverSupportedDevicesCommand ?? (_RediscoverSupportedDevicesCommand = new RelayCommand(RequestSupportedDevices));
            }
        }
        public ICommand ChangeDeviceSettingsCommand
        {
            get
            {
                return _ChangeDeviceSettingsCommand ?? (_ChangeDeviceSettingsCommand = new RelayCommand(ChangeDeviceSettings));
            }
        }
        public ICommand AddNewProfileCommand
        {
            get
            {
                return _AddNewProfileCommand ?? (_AddNewProfileCommand = new RelayCommand(AddNewProfile));
            }
        }
        public ICommand RemoveSelectedProfileCommand
        {
            get
            {
                return _RemoveSelectedProfileCommand ?? (_RemoveSelectedProfileCommand = new RelayCommand(RemoveSelectedProfile));
            }
        }
        public ICommand DataGridBindingTargetUpdatedCommand
        {
            get
            {
                return _DataGridBindingTargetUpdatedCommand ?? (_DataGridBindingTargetUpdatedCommand = new RelayCommand<DataGrid>(DataGridBindingTargetUpdated));
            }
        }
        private bool _isChanged = false;
        private bool updateRequested = false;
        /// <summary>
        /// The order matters. Controller view models are registered before any profile can ask for
        /// one. curDict is cached before any localized string is read. The local copy exists before
        /// profiles are filtered. The view is created before UpdateSelectedProfile moves its
        /// current item.
        /// </summary>
        private void Initialize()
        {
            RegisterAllViewModels();
            // save a copy of current xaml resource dictionary in full
            curDict = SimpleIoc.Default.GetInstance<PendantLocalizationManager>().CurrentDictionary;

            // The empty check lets repeated creation of this view model leave the shared actions
            // list with one placeholder rather than several.
            if (controls.ActionsAvailable.Count == 0)
            {
                controls.ActionsAvailable.Add(new ControlActionData(curDict["str_NotSelected"] as string,
                                                                        curDict["str_NotSelected_TT"] as string,
                                                                        ControlActionFilter.Empty,
                                                                        ModuleType.Unkown,
                                                                        ShortcutActionType.Empty));
            }

            CoreEventsHandler = new EventHandler<EventArgs<CoreEventContext>>(HandleCoreEvents);
            LanguageChangedEventHandler = new EventHandler<System.EventArgs>(HandleLanguageChanged);

            UpdateSettingsLocalCopy();
            // Only the placeholder device exists at this point. A real selection needs a
            // SupportedDevices core event, which calls UpdateSelectedDevice.
            InitializeConnectedDevices();

            lock (lockerProfiles)
            {
                _availableProfilesMainView = new CollectionViewSource { Source = AvailableProfiles }.View;
                InitializeAvailableProfiles();

                // At this point only the "no profile" placeholder is in the list, so it becomes
                // the selection. Its Unknown device type means SelectedProfileChanged resolves no
                // controller yet.
                UpdateSelectedProfile(true);
                // Set current item in the profile list and setting selected profile will go gracefully
                _availableProfilesMainView.CurrentChanged += CurrentProfileChanged;
            }
        }

        /// <summary>
        /// Only the cache is swapped. Placeholder device and profile names already created keep the
        /// old text until InitializeConnectedDevices or InitializeAvailableProfiles runs again.
        /// </summary>
        private void HandleLanguageChanged(object sender, System.EventArgs args)
        {
            // save a copy of current xaml resource dictionary in full
            curDict = SimpleIoc.Default.GetInstance<PendantLocalizationManager>().CurrentDictionary;
        }

        /// <summary>
        /// Walks every value of PendantInputType. A new enum member without a case in
        /// RegisterViewModel makes this throw from the default branch during Initialize.
        /// </summary>
        private void RegisterAllViewModels()
        {
            PendantInputType[] values = HelperMethods.GetAllValuesOfEnum<PendantInputType>();
            foreach (var value in values)
            {
                RegisterViewModel(value);
            }
        }
        /// <summary>
        /// Registrations are keyed by the enum name, the same string SelectedProfileChanged uses to
        /// resolve. The IsRegistered check lets each new main view model call this again without
        /// SimpleIoc rejecting a duplicate key. SimpleIoc builds the instance on the first keyed
        /// GetInstance and returns that cached instance afterwards.
        /// </summary>
        private void RegisterViewModel(PendantInputType type)
        {
            switch (type)
            {
                case PendantInputType.XInput:
                    if (!SimpleIoc.Default.IsRegistered<IPendantControllerViewModel>(PendantInputType.XInput.ToString()))
                    {
                        SimpleIoc.Default.Register<IPendantControllerViewModel>(() => {
                            return new XInputControllerViewModel();
                        },
                        PendantInputType.XInput.ToString());
                    }
                    break;
                case PendantInputType.ObneVik:
                    if (!SimpleIoc.Default.IsRegistered<IPendantControllerViewModel>(PendantInputType.ObneVik.ToString()))
                    {
                        SimpleIoc.Default.Register<IPendantControllerViewModel>(() => {
                            return new ObneVikControllerViewModel();
                        },
                        PendantInputType.ObneVik.ToString());
                    }
                    break;
                case PendantInputType.WHB04LPendant:
                    if (!SimpleIoc.Default.IsRegistered<IPendantControllerViewModel>(PendantInputType.WHB04LPendant.ToString()))
                    {
                        SimpleIoc.Default.Register<IPendantControllerViewModel>(() => {
                            return new WHBPendantControllerViewModel();
                        },
                        PendantInputType.WHB04LPendant.ToString());
                    }
                    break;
                case PendantInputType.WHB04BPendant:
                    if (!SimpleIoc.Default.IsRegistered<IPendantControllerViewModel>(PendantInputType.WHB04BPendant.ToString()))
                    {
                        SimpleIoc.Default.Register<IPendantControllerViewModel>(() => {
                            return new WHB04BPendantControllerViewModel();
                        },
                        PendantInputType.WHB04BPendant.ToString());
                    }
                    break;
                // These input types get no controller view model, and SelectedProfileChanged never
                // asks for their keys.
                case PendantInputType.GenericHID:
                    break;
                case PendantInputType.RawInput:
                    break;
                case PendantInputType.Unknown:
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Provided value for {0} is not recognized", type));
            }
        }
        /// <summary>
        /// Drops every keyed IPendantControllerViewModel registration at once, unlike
        /// UnregisterViewModel, which removes only one key and skips it if absent.
        /// </summary>
        private void UnregisterAllViewModels()
        {
            SimpleIoc.Default.Unregister<IPendantControllerViewModel>();
        }
        private void UnregisterViewModel(PendantInputType type)
        {
            string typeStr = type.ToString();
            if (SimpleIoc.Default.IsRegistered<IPendantControllerViewModel>(typeStr))
            {
                SimpleIoc.Default.Unregister<IPendantControllerViewModel>(typeStr);
            }
        }
        /// <summary>
        /// With initialize set, the first item is taken. Otherwise the last used profile id for the
        /// current general module is looked up in the view. Example: LastUsedProfiles[mode] = 5 and
        /// the list holds placeholder(-1), A(3), B(5), so B becomes current. An absent key, an id
        /// of -1 or an id no longer in the list falls back to the first item, which is the
        /// placeholder.
        /// </summary>
        private void UpdateSelectedProfile(bool initialize)
        {
            if (_availableProfiles != null && _availableProfiles.Count > 0)
            {
                if (initialize)
                {
                    _availableProfilesMainView.MoveCurrentToFirst();
                    // The field is written directly rather than through the setter, so restoring a
                    // selection neither rewrites LastUsedProfiles nor marks IsChanged.
                    _selectedProfile = (IPendantProfile)_availableProfilesMainView.CurrentItem;
                }
                else
                {
                    bool found = false;
                    if (PendantSettingsLocalCopy != null)
                    {
                        // If for instance PPC or PR has maximized main window on top let
                        // profiles for PPC only to be set
                        ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                        if (PendantSettingsLocalCopy.System.LastUsedProfiles != null)
                        {
                            int profileId = -1;
                            if (PendantSettingsLocalCopy.System.LastUsedProfiles.TryGetValue(generalMode, out profileId))
                            {
                                if (profileId > -1)
                                {
                                    foreach (var profile in _availableProfilesMainView)
                                    {
                                        if (((IPendantProfile)profile).Id.Equals(profileId))
                                        {
                                            // This fires CurrentChanged, but both callers keep
                                            // CurrentProfileChanged detached at this moment, so
                                            // the setter is not reentered.
                                            _availableProfilesMainView.MoveCurrentTo(profile);
                                            _selectedProfile = (IPendantProfile)_availableProfilesMainView.CurrentItem;
                                            found = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!found)
                    {
                        _availableProfilesMainView.MoveCurrentToFirst();
                        _selectedProfile = (IPendantProfile)_availableProfilesMainView.CurrentItem;
                    }
                }
                // The notification and the controller switch are passed to
                // HelperMethods.RunInDispatcherThread, since this method is also reached from
                // core-event handling.
                HelperMethods.RunInDispatcherThread(() =>
                {
                    RaisePropertyChanged("SelectedProfile");
                    SelectedProfileChanged();
                });
            }
        }
        /// <summary>
        /// Index 0 is always this Unknown-type placeholder, which UpdateSelectedDevice uses as the
        /// fallback. No profile of Unknown type passes ProfileIsSuitableForThisDevice, so only the
        /// placeholder profile shows for it.
        /// </summary>
        private void InitializeConnectedDevices()
        {
            _connectedDevices.Clear();
            _connectedDevices.Add(new PendantDevice("No data available",
                                                    PendantInputType.Unknown,
                                                    curDict["str_NoDevice"] as string,
                                                    new DeviceID(),
                                                    null));
        }
        private void InitializeAvailableProfiles()
        {
            // Id -1 never matches a stored profile id in UpdateSelectedProfile, and its Unknown
            // device type blocks RemoveSelectedProfile and the controller lookup in
            // SelectedProfileChanged.
            var defaultProfile = new GenericProfile(-1,ModuleType.Unkown,PendantInputType.Unknown) { Name = (string)curDict["str_NoProfile"] };
            _availableProfiles.Clear();
            _availableProfiles.Add(defaultProfile);
        }
        /// <summary>
        /// The flag pairs this request with the next SupportedDevices event, which clears IsBusy. A
        /// devices event that arrives without a request leaves IsBusy untouched.
        /// </summary>
        private void RequestSupportedDevices()
        {
            updateRequested = true;
            visualState.IsBusy = true;
            OnUserEventFired(new UserEventContext(UserEventType.SupportedDevicesRequested, null));
        }

        private void UpdateSettingsLocalCopy()
        {
            if (controls.PendantSettings != null)
            {
                // A deep clone, so edits in this window do not touch the shared settings until OK
                // or Apply assigns the copy back.
                PendantSettingsLocalCopy = controls.PendantSettings.DeepClone();
            }
        }

        // Event handlers
        private void HandleCoreEvents(object sender, EventArgs<CoreEventContext> args)
        {
            // Each event type carries a different payload: a device list, a ControlStatePackage, a
            // PendantConnectionState or a HostParameter. The last two are cast directly and throw
            // on any other payload type. PluginSettingsUpdated is received but changes nothing
            // here.
            HelperMethods.RunInDispatcherThread(() =>
            {
                switch (args.Data.EventType)
                {
                    case CoreEventType.SupportedDevices:
                        UpdateConnectedDevices(args.Data.Payload as List<PendantDevice>);
                        break;
                    case CoreEventType.AvailableControlsUpdated:
                        if (controllerVM != null)
                        {
                            controllerVM.HandleAvailableControlsUpdated();
                        }
                        break;
                    case CoreEventType.SubscribedControlsUpdated:
                        UpdateSubscribedControls(args.Data.Payload as ControlStatePackage);
                        break;
                    case CoreEventType.DeviceStateUpdated:
                        HandleDeviceStateUpdated((PendantConnectionState)args.Data.Payload);
                        break;
                    case CoreEventType.VisualStateUpdated:
                        HandleHostVisualStateUpdated((HostParameter)args.Data.Payload);
                        break;
                    case CoreEventType.PluginSettingsUpdated:
                        break;
                    default:
                        break;
                }
            });
        }

        private void HandleHostVisualStateUpdated(HostParameter param)
        {
            // Only a loaded-module change matters, because profile suitability depends on the
            // general module derived from visualState.LoadedModule.
            if (param.HasFlag(HostParameter.LoadedModule))
            {
                UpdateAvailableProfiles(_selectedDevice);
            }
        }

        private void HandleDeviceStateUpdated(PendantConnectionState state)
        {
            visualState.DeviceState = state;
        }

        /// <summary>
        /// Nothing is raised or forwarded until a controller view model exists, including the FRMin
        /// and FRMax notifications. An id that appears twice in a package raises its property
        /// twice. The whole package is then passed to the controller.
        /// </summary>
        private void UpdateSubscribedControls(ControlStatePackage updatedControls)
        {
            if (updatedControls == null)
            {
                return;
            }
            if (controllerVM == null)
            {
                return;
            }
            string propName;
            if (updatedControls.ControlsData != null)
            {
                foreach (var item in updatedControls.ControlsData)
                {
                    if (subscribedControlsProps.TryGetValue(item.ID, out propName))
                    {
                        RaisePropertyChanged(propName);
                    }
                }
            }
            if (updatedControls.StringsData != null)
            {
                foreach (var item in updatedControls.StringsData)
                {
                    if (subscribedControlsProps.TryGetValue(item.ID, out propName))
                    {
                        RaisePropertyChanged(propName);
                    }
                }
            }
            controllerVM.HandleSubscribedControlsUpdated(updatedControls);
        }

        /// <summary>
        /// Rebuilds the list as placeholder plus the reported devices in their given order, then
        /// reselects a device, which in turn refilters profiles. IsBusy is cleared only when
        /// RequestSupportedDevices started this round trip.
        /// </summary>
        private void UpdateConnectedDevices(List<PendantDevice> devices)
        {
            InitializeConnectedDevices();
            foreach (var device in devices)
            {
                _connectedDevices.Add(device);
            }
            UpdateSelectedDevice();
            if (updateRequested)
            {
                updateRequested = false;
                visualState.IsBusy = false;
            }
        }

        /// <summary>
        /// The handler is detached first so that Clear and MoveCurrentTo during the rebuild are not
        /// taken as user choices. The list becomes the placeholder plus every suitable profile from
        /// the local copy, with repeats skipped by Contains. The last used profile is then restored
        /// and the handler is attached again.
        /// </summary>
        private void UpdateAvailableProfiles(PendantDevice device)
        {
            lock (lockerProfiles)
            {
                _availableProfilesMainView.CurrentChanged -= CurrentProfileChanged;
                // Guard
                if (device == null)
                {
                    return;
                }
                InitializeAvailableProfiles();
                if (PendantSettingsLocalCopy != null)
                {
                    foreach (var profile in PendantSettingsLocalCopy.Input.Profiles)
                    {
                        if (ProfileIsSuitableForThisDevice(profile, device))
                        {
                            if (!_availableProfiles.Contains(profile))
                            {
                                _availableProfiles.Add(profile);
                            }
                        }
                    }
                }
                // Will properly set item, for profiles updated case
                UpdateSelectedProfile(false);
                _availableProfilesMainView.CurrentChanged += CurrentProfileChanged;
            }
        }
        /// <summary>
        /// Performs the same notification and controller switch as the end of
        /// UpdateSelectedProfile, but directly on the calling thread.
        /// </summary>
        private void NotifySelectedProfileChanged()
        {
            RaisePropertyChanged("SelectedProfile");
            SelectedProfileChanged();
        }
        /// <summary>
        /// The path for user selection: the list moves the view's current item, and the setter then
        /// records the choice and marks it dirty.
        /// </summary>
        private void CurrentProfileChanged(object sender, EventArgs e)
        {
            SelectedProfile = (IPendantProfile)_availableProfilesMainView.CurrentItem;
        }

        /// <summary>
        /// A profile passes three checks in turn. Its device type must equal the device's type. Its
        /// SupportedModules flags must contain all bits of the current general module. Its concrete
        /// class must match that type. XInput also requires the device's DeviceID in
        /// DevicesSupported. Example: an XInput pad whose id is missing from a profile's
        /// DevicesSupported rejects that profile even when its module flags match. Any other device
        /// type returns false.
        /// </summary>
        private bool ProfileIsSuitableForThisDevice(IPendantProfile prof, PendantDevice device)
        {
            bool supported = false;
            // First check device Type
            if (!device.Type.Equals(prof.DeviceType))
            {
                return supported;
            }
            // Second check module. First generalize from basic modes to concrete viewmodes
            if (!prof.SupportedModules.HasFlag(PendantHelpers.GetGeneralModules(visualState.LoadedModule)))
            {
                return supported;
            }
            // Thrid check the rest
            switch (prof.DeviceType)
            {
                case PendantInputType.XInput:
                    var xiProfile = prof as XInputProfile;
                    if (xiProfile != null && xiProfile.DevicesSupported.Contains(device.DeviceID) &&
                        xiProfile.DeviceType.Equals(device.Type))
                    {
                        supported = true;
                    }
                    else
                    {
                        return supported;
                    }
                    break;
                case PendantInputType.ObneVik:
                    var plProfile = prof as ObneVikProfile;
                    if (plProfile != null)
                    {
                        supported = true;
                    }
                    else
                    {
                        return supported;
                    }
                    break;
                case PendantInputType.WHB04LPendant:
                    var wh04lProfile = prof as Whb04LPendantProfile;
                    if (wh04lProfile != null)
                    {
                        supported = true;
                    }
                    else
                    {
                        return supported;
                    }
                    break;
                case PendantInputType.WHB04BPendant:
                    var wh04bProfile = prof as Whb04BPendantProfile;
                    if (wh04bProfile != null)
                    {
                        supported = true;
                    }
                    else
                    {
                        return supported;
                    }
                    break;
                default:
                    break;
            }
            return supported;
        }

        /// <summary>
        /// Prefers the connected device whose InterfacePath equals the last known device's path,
        /// and otherwise takes index 0, the placeholder. The field is written directly, so
        /// discovery does not mark IsChanged or rewrite LastKnownDevice. The refilter and
        /// notifications run even when the list is empty and the device stays null.
        /// </summary>
        private void UpdateSelectedDevice()
        {
            _selectedDevice = null;
            if (_connectedDevices != null && _connectedDevices.Count > 0)
            {
                if (PendantSettingsLocalCopy != null && !string.IsNullOrEmpty(PendantSettingsLocalCopy.System.LastKnownDevice.InterfacePath))
                {
                    foreach (var device in _connectedDevices)
                    {
                        if (device.InterfacePath.Equals(PendantSettingsLocalCopy.System.LastKnownDevice.InterfacePath))
                        {
                            _selectedDevice = device;
                            break;
                        }
                    }
                }
                if (_selectedDevice == null)
                {
                    _selectedDevice = this.ConnectedDevices[0];
                }
            }
            UpdateAvailableProfiles(_selectedDevice);
            RaisePropertyChanged("SelectedDevice");
            RaisePropertyChanged("SettingsAvailable");
        }

        /// <summary>
        /// Unhooking the previous window first keeps a reloaded window from running
        /// StartResizeTimer twice per resize.
        /// </summary>
        private void MainWindowLoaded(RoutedEventArgs args)
        {
            if (mainWindow != null)
            {
                mainWindow.SizeChanged -= StartResizeTimer;
            }
            mainWindow = args.Source as Window;
            if (mainWindow != null)
            {
                mainWindow.SizeChanged += StartResizeTimer;
                _resizeTimer.Tick += HandleMainWindowSizeChanged;
                // Try this way because we want all properties of dependency object avaialble right away
                var defFocusElem = mainWindow.GetValue(AttachedProperties.DefaultFocusedElementProperty) as FrameworkElement;
                defaultFocusedElement = defFocusElem;
            }
        }
        /// <summary>
        /// Stopping first makes each burst of resizes produce a single UpdateWindowVisualState
        /// call.
        /// </summary>
        private void HandleMainWindowSizeChanged(object sender, System.EventArgs e)
        {
            _resizeTimer.Stop();
            visualState.UpdateWindowVisualState(mainWindow);
        }
        /// <summary>
        /// Stop then Start restarts the 150 ms interval. Example: resizes at 0, 100 and 200 ms
        /// produce a single state update at about 350 ms.
        /// </summary>
        public void StartResizeTimer(object sender, System.Windows.SizeChangedEventArgs e)
        {
            _resizeTimer.Stop();
            _resizeTimer.Start();
        }

        private void ImportSettings()
        {
        }
        private void ExportSettings()
        {

        }

        /// <summary>
        /// Joins the two localized filter strings with a vertical bar, giving the "settings|all
        /// files" shape of a file dialog filter.
        /// </summary>
        private string CreateSettingsFilterString()
        {
            StringBuilder sb = new StringBuilder(curDict["fd_SettingsFilter"] as string);
            sb.Append("|");
            sb.Append(curDict["fd_AllFilesFilter"] as string);
            return sb.ToString();
        }
        /// <summary>
        /// The local copy is assigned back and ApplyPluginSettings is raised before the window
        /// closes, so subscribers see the new settings first. A null local copy still raises the
        /// event with the shared settings unchanged.
        /// </summary>
        private void SettingsOK()
        {
            if (PendantSettingsLocalCopy != null)
            {
                controls.PendantSettings = PendantSettingsLocalCopy;
            }
            OnUserEventFired(new UserEventContext(UserEventType.ApplyPluginSettings, null));
            Application.Current.MainWindow.Close();
            IsChanged = false;
        }
        /// <summary>
        /// The local copy is simply never assigned back, so edits made in this window are dropped.
        /// </summary>
        private void SettingsCancel()
        {
            this.IsChanged = false;
            Application.Current.MainWindow.Close();
        }
        /// <summary>
        /// Same as OK without closing. The window stays open with IsChanged cleared.
        /// </summary>
        private void SettingsApply()
        {
            if (PendantSettingsLocalCopy != null)
            {
                controls.PendantSettings = PendantSettingsLocalCopy;
            }
            OnUserEventFired(new UserEventContext(UserEventType.ApplyPluginSettings, null));
            IsChanged = false;
        }
        /// <summary>
        /// Resolves the controller by the profile's device type name, which matches the keys used
        /// in RegisterViewModel, then calls Initialize(this) on it before it handles the profile
        /// change. For the Unknown placeholder, controllerVM keeps whatever controller was set
        /// before.
        /// </summary>
        private void SelectedProfileChanged()
        {
            if (_selectedProfile != null)
            {
                if ((_selectedProfile.DeviceType.Equals(PendantInputType.XInput)  || 
                        _selectedProfile.DeviceType.Equals(PendantInputType.ObneVik) ||
                        _selectedProfile.DeviceType.Equals(PendantInputType.WHB04LPendant) ||
                        _selectedProfile.DeviceType.Equals(PendantInputType.WHB04BPendant)))
                {
                    controllerVM = SimpleIoc.Default.GetInstance<IPendantControllerViewModel>(_selectedProfile.DeviceType.ToString());
                    controllerVM.Initialize(this);
                    controllerVM.HandleCurrentProfileChanged();
                }
            }
        }

        private void TextBoxChanged(System.Windows.RoutedEventArgs args)
        {
            // ValidateWithoutUpdate runs the binding's validation rules without pushing the text
            // to the source, so keystrokes only update the error flag and the model changes only
            // on commit.
            BindingExpression be = (args.Source as TextBox).GetBindingExpression(TextBox.TextProperty);
            be.ValidateWithoutUpdate();
            if (be.HasError)
            {
                HasValidationError.Inputs[0].IsSet = true;
            }
            else
            {
                HasValidationError.Inputs[0].IsSet = false;
            }
        }
        /// <summary>
        /// Commits when a text box loses focus. Invalid text is replaced with the current source
        /// value through UpdateTarget, so a bad entry is dropped rather than left showing.
        /// </summary>
        private void ControlLostFocus(System.Windows.RoutedEventArgs args)
        {
            if (args.Source is TextBox)
            {
                TextBox tb = args.Source as TextBox;
                if (!UpdateTextBox(tb))
                {
                    // Update the value back to pre-Validation in case incorrect value is entered
                    tb.GetBindingExpression(TextBox.TextProperty).UpdateTarget();
                }
            }
        }
        /// <summary>
        /// Returns false and keeps the typed text when the binding has an error. Otherwise it
        /// pushes the text to the source and marks the settings dirty. GetBindingExpression returns
        /// null for an unbound text box, which would throw here.
        /// </summary>
        private bool UpdateTextBox(TextBox tb)
        {
            BindingExpression be = tb.GetBindingExpression(TextBox.TextProperty);
            if (be.HasError)
            {
                // Leave it in whatever value it has been typed
                return false;
            }
            else
            {
                be.UpdateSource();
                // This way binding source will be updated directly
                IsChanged = true;
                return true;
            }
        }

        /// <summary>
        /// Walks up through ContentControl ancestors until one sets FocusedElementOnEnter and then
        /// focuses that element. Example: a text box inside group B inside group A, where only A
        /// sets the property, gets A's element focused on the second step. It reports false when it
        /// runs out of ancestors.
        /// </summary>
        private void FocusParentElementForEnterKey(object originalSource, out bool focused)
        {
            var parentControl = HelperMethods.FindVisualParent<ContentControl>(originalSource as DependencyObject);
            if (parentControl != null)
            {
                // Try this way because we want all properties of dependency object avaialble right away
                var fElem = parentControl.GetValue(AttachedProperties.FocusedElementOnEnterProperty) as FrameworkElement;
                if (fElem != null)
                {
                    // Setting focus on control which value is bound to text box
                    fElem.Focus();
                    focused = true;
                }
                else
                {
                    FocusParentElementForEnterKey(parentControl, out focused);
                }
            }
            else
            {
                focused = false;
            }
        }

        /// <summary>
        /// A valid Enter commits and moves focus away, first to an ancestor's chosen element and
        /// otherwise to the window default. An invalid entry keeps focus, and all its text is
        /// selected for retyping.
        /// </summary>
        private void TextBoxValueEntered(TextBox source)
        {
            if (UpdateTextBox(source))
            {
                bool childFoucsed = false;
                FocusParentElementForEnterKey(source, out childFoucsed);

                if (!childFoucsed)
                {
                    if (defaultFocusedElement != null)
                    {
                        defaultFocusedElement.Focus();
                    }
                }
            }
            else
            {
                // value typed into text box hasn't passed validation
                Application.Current.Dispatcher.BeginInvoke((Action)delegate
                {
                    source.SelectAll();
                });
            }
        }

        /// <summary>
        /// Sizes and places the dialog from the main window's rectangle scaled by DPI. Example: a
        /// rect of 1000x800 at (100, 50) with scale 1.0 gives height 480, width 500, Left 100 + 250
        /// = 350 and Top 50 + 160 = 210, which centers the dialog over the window.
        /// ChildWindowIsShown stays true while the modal dialog runs.
        /// </summary>
        private void AddNewProfile()
        {
            visualState.ChildWindowIsShown = true;
            var vm = new AddNewProfileViewModel();
            vm.ProfileName = CreateDefaultProfileName();
            Window mainWnd = Application.Current.MainWindow;
            var wndAreaRect = BrilaDex.GUI.Shared.Helpers.ExtensionMethods.GetWindowInfo(mainWnd).rcWindow;
            double coeffX = visualState.DpiScaleX;
            double coeffY = visualState.DpiScaleY;
            double wndHeight = wndAreaRect.Height * 0.6f * coeffY;
            double wndWidth = wndAreaRect.Width * 0.5f * coeffX;
            double wndXshift = (wndAreaRect.Left + (wndAreaRect.Width * 0.5f) / 2.0f) * coeffX;
            double wndYshift = (wndAreaRect.Top + (wndAreaRect.Height * 0.4f) / 2.0f) * coeffY;
            var w = new AddNewProfileView
            {
                ResizeMode = ResizeMode.NoResize,
                DataContext = vm,
                Owner = mainWnd,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.Manual,
                MinHeight = wndHeight,
                MaxHeight = wndHeight,
                MinWidth = wndWidth,
                MaxWidth = wndWidth,
                Left = wndXshift,
                Top = wndYshift,
            };
            w.ShowDialog();
            // wait for response 
            bool? dlgRes = w.DialogResult;
            if (dlgRes.HasValue && dlgRes.Value)
            {
                // get name and dev name, which profile was in profile list to copy and CreateNewProfile
                IPendantProfile profileToCopy = null;
                // Position 0 in the dialog's profile list is taken as "nothing to copy", so a
                // fresh profile is built instead.
                if (vm.AvailableProfilesView.CurrentPosition != 0)
                {
                    profileToCopy = vm.AvailableProfilesView.CurrentItem as IPendantProfile;
                }
                // The new profile is built for SelectedDevice, which must be non-null here, since
                // CreateNewProfile switches on its Type.
                CreateNewProfile(vm.ProfileName,SelectedDevice, profileToCopy);
            }
            visualState.ChildWindowIsShown = false;
        }

        /// <summary>
        /// Dispatches on the device type to the matching copy routine, and logs a warning for any
        /// other type. A created profile is added to the local copy and becomes the last used
        /// profile for the current general module if that key exists. The rebuild then picks it
        /// through UpdateSelectedProfile(false).
        /// </summary>
        private void CreateNewProfile(string name, PendantDevice sourceDevice, IPendantProfile profileToCopy)
        {
            IPendantProfile newProfile = null;
            switch (sourceDevice.Type)
            {
                case PendantInputType.XInput:
                    newProfile = CopyXInputProfile(name, sourceDevice, profileToCopy as XInputProfile);
                    break;
                case PendantInputType.ObneVik:
                    newProfile = CopyObneVikProfile(name, sourceDevice, profileToCopy as ObneVikProfile);
                    break;
                case PendantInputType.WHB04LPendant:
                    newProfile = CopyWhb04LPendantProfile(name, sourceDevice, profileToCopy as Whb04LPendantProfile);
                    break;
                case PendantInputType.WHB04BPendant:
                    newProfile = CopyWhb04BPendantProfile(name, sourceDevice, profileToCopy as Whb04BPendantProfile);
                    break;
                default:
                    BrilaDex.GUI.Shared.Core.PMExceptionHandler.LogMessage(string.Format("There is no implementation of a <{0}> method for device <{1}>",
                                                    "CreateNewProfile", sourceDevice.Name),
                                                    BrilaDex.GUI.Shared.Core.PMExceptionHandler.Level.Warn,
                                                    GetType().Name);
                    break;
            }
            if (newProfile != null)
            {
                PendantSettingsLocalCopy.Input.Profiles.Add(newProfile);
                ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                // Set as selected new profile for current generalized module 
                if (PendantSettingsLocalCopy.System.LastUsedProfiles.ContainsKey(generalMode))
                {
                    PendantSettingsLocalCopy.System.LastUsedProfiles[generalMode] = newProfile.Id;
                }
                UpdateAvailableProfiles(sourceDevice);
            }
        }

        /// <summary>
        /// The new id is the highest existing id plus one, and DefaultIfEmpty makes an empty list
        /// give 1. Example: ids {1, 4, 2} give 5. A copy keeps the source profile's content, while
        /// a blank XInput profile gets the current device's id so it passes the DevicesSupported
        /// check in ProfileIsSuitableForThisDevice.
        /// </summary>
        private XInputProfile CopyXInputProfile(string name, PendantDevice sourceDevice, XInputProfile profileToCopy)
        {
            if (sourceDevice == null)
            {
                return null;
            }
            XInputProfile newProfile;
            int availId = PendantSettingsLocalCopy.Input.Profiles.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            if (profileToCopy != null)
            {
                newProfile = profileToCopy.DeepCloneWithNewId(availId);
            }
            else
            {
                // clean copy of specified device
                ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                newProfile = profileFactory.CreatePendantProfile(
                    PendantInputType.XInput, generalMode, availId) as XInputProfile;
                if (newProfile.DevicesSupported.IsEmpty())
                {
                    newProfile.DevicesSupported.Add(sourceDevice.DeviceID);
                }

            }

            newProfile.Name = name;

            return newProfile;
        }
        /// <summary>
        /// Same id rule as CopyXInputProfile. ObneVik suitability needs no device id, so a blank
        /// profile is used as the factory returns it.
        /// </summary>
        private ObneVikProfile CopyObneVikProfile(string name, PendantDevice sourceDevice, ObneVikProfile profileToCopy)
        {
            if (sourceDevice == null)
            {
                return null;
            }
            ObneVikProfile newProfile;
            int availId = PendantSettingsLocalCopy.Input.Profiles.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            if (profileToCopy != null)
            {
                newProfile = profileToCopy.DeepCloneWithNewId(availId);
            }
            else
            {
                // clean copy of specified device
                ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                newProfile = profileFactory.CreatePendantProfile(
                    PendantInputType.ObneVik, generalMode, availId) as ObneVikProfile;
            }

            newProfile.Name = name;

            return newProfile;
        }
        /// <summary>
        /// Same id rule as CopyXInputProfile. A blank profile comes from the factory for the
        /// current general module with no device id added.
        /// </summary>
        private Whb04LPendantProfile CopyWhb04LPendantProfile(string name, PendantDevice sourceDevice, Whb04LPendantProfile profileToCopy)
        {
            if (sourceDevice == null)
            {
                return null;
            }
            Whb04LPendantProfile newProfile;
            int availId = PendantSettingsLocalCopy.Input.Profiles.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            if (profileToCopy != null)
            {
                newProfile = profileToCopy.DeepCloneWithNewId(availId);
            }
            else
            {
                // clean copy of specified device
                ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                newProfile = profileFactory.CreatePendantProfile(
                    PendantInputType.WHB04LPendant, generalMode, availId) as Whb04LPendantProfile;
            }

            newProfile.Name = name;

            return newProfile;
        }
        /// <summary>
        /// Same id rule as CopyXInputProfile, using the factory for WHB04BPendant profiles when
        /// there is no source to copy.
        /// </summary>
        private Whb04BPendantProfile CopyWhb04BPendantProfile(string name, PendantDevice sourceDevice, Whb04BPendantProfile profileToCopy)
        {
            if (sourceDevice == null)
            {
                return null;
            }

            Whb04BPendantProfile newProfile;
            int availId = PendantSettingsLocalCopy.Input.Profiles.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            if (profileToCopy != null)
            {
                newProfile = profileToCopy.DeepCloneWithNewId(availId);
            }
            else
            {
                // clean copy of specified device
                ModuleType generalMode = PendantHelpers.GetGeneralModules(visualState.LoadedModule);
                newProfile = profileFactory.CreatePendantProfile(
                    PendantInputType.WHB04BPendant, generalMode, availId) as Whb04BPendantProfile;
            }

            newProfile.Name = name;

            return newProfile;
        }

        /// <summary>
        /// Fills the localized template with a counter and the device name, counting up until the
        /// name is unused. Example: if the names built with 1 and 2 exist, the result uses 3. It
        /// returns null when the device has no interface path or the template is missing.
        /// </summary>
        private string CreateDefaultProfileName()
        {
            string profNameDef = null;
            if (!string.IsNullOrEmpty(SelectedDevice.InterfacePath))
            {
                int nCount = 0;
                string defaultName = curDict["str_ProfileNameTemplate"] as string;
                if (!string.IsNullOrEmpty(defaultName))
                {
                    do{
                        nCount++;
                        profNameDef = string.Format(defaultName, nCount, SelectedDevice.Name);
                    } while (ProfileNameExists(profNameDef));
                }
            }
            return profNameDef;
        }

        /// <summary>
        /// An exact, case-sensitive comparison over every profile in the local copy, not only those
        /// that fit the current device.
        /// </summary>
        private bool ProfileNameExists(string name)
        {
            foreach (var profile in PendantSettingsLocalCopy.Input.Profiles)
            {
                if (profile.Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The Unknown-type placeholder cannot be removed. After confirmation the profile leaves
        /// the local copy and the list is rebuilt. LastUsedProfiles may still hold the removed id,
        /// which no longer matches, so the selection falls back to the first item.
        /// </summary>
        private void RemoveSelectedProfile()
        {
            if (this._selectedProfile != null && !this._selectedProfile.DeviceType.Equals(PendantInputType.Unknown))
            {
                if (PendantSettingsLocalCopy != null)
                {
                    if (HelperMethods.ShowMessageWindow(string.Format((string)curDict["str_DeleteProfileMessage"], this._selectedProfile.Name),
                                                (string)curDict["str_DeleteProfileCaption"],
                                                MessageButtons.YesNo,
                                                MessageBoxImage.Warning))
                    {
                        PendantSettingsLocalCopy.Input.Profiles.Remove(_selectedProfile);
                        UpdateAvailableProfiles(_selectedDevice);
                    }
                }
            }
        }
        /// <summary>
        /// Records whether the grid's ItemsSource binding is still updating. Once it is not, the
        /// layout is refreshed so sizes computed for the old items are redone.
        /// </summary>
        private void DataGridBindingTargetUpdated(DataGrid source)
        {
            BindingExpression bindingExpression = BindingOperations.GetBindingExpression(source, ItemsControl.ItemsSourceProperty);
            visualState.DataGridIsUpdating = PendantHelpers.IsBindingUpdating(bindingExpression);
            if (!visualState.DataGridIsUpdating)
            {
                // refresh is needed to account changes in initial size which is not done properly when source changes because new binding is created
                // or data items are to be regenerated during source change
                source.UpdateLayout();
            }
        }

        internal void UpdateMinMaxValues()
        {
            // An empty property name tells WPF bindings that every property changed, which
            // refreshes FRMin and FRMax along with everything else.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Each dialog gets a fresh settings view model. It is registered if needed, wired to
        /// settings-ready and core events, and shown modally. Afterwards it is unwired and
        /// unregistered, so the core no longer calls into it and the next opening builds a new
        /// instance.
        /// </summary>
        private void ChangeDeviceSettings()
        {
            PendantCore core = SimpleIoc.Default.GetInstance<PendantCore>();
            visualState.ChildWindowIsShown = true;
            Window mainWnd = Application.Current.MainWindow;
            if (!SimpleIoc.Default.IsRegistered<PendantSettingsViewModel>())
            {
                SimpleIoc.Default.Register<PendantSettingsViewModel>();
            }
            PendantSettingsViewModel settingsModel = SimpleIoc.Default.GetInstance<PendantSettingsViewModel>();
            settingsModel.SettingsToApplyReady += HandleSettingToApply;
            core.CoreEventFired += settingsModel.CoreEventsHandler;
            var w = new PendantSettingsView
            {
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                SizeToContent = SizeToContent.WidthAndHeight,
                DataContext = settingsModel,
                Owner = mainWnd,
                ShowInTaskbar = false
            };
            w.ShowDialog();
            settingsModel.SettingsToApplyReady -= HandleSettingToApply;
            core.CoreEventFired -= settingsModel.CoreEventsHandler;
            settingsModel = null;
            SimpleIoc.Default.Unregister<PendantSettingsViewModel>();
            visualState.ChildWindowIsShown = false;
        }

        /// <summary>
        /// Forwards the settings dialog's payload as an ApplyDeviceSettings user event, leaving its
        /// content as it came.
        /// </summary>
        private void HandleSettingToApply(object sender, EventArgs<object> e)
        {
            OnUserEventFired(new UserEventContext(UserEventType.ApplyDeviceSettings, e.Data));
        }
    }
}
