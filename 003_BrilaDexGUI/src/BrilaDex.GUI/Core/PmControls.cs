/*
 * Acts as the client's registry of controls and the shared state around them: the current file,
 * pin states, devices, settings and startup arguments. The constructor creates the collections,
 * then calls InitializeControls, copies the keys of _allControls into AllControls, and finally
 * calls ResetControls(false). Setting Available pushes the server's availability into the
 * ClientVisualState held by SimpleIoc and resets the controls when availability drops. Setting
 * ClientSettings raises ClientSettingsChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.Models;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared;

using Control = BrilaDex.GUI.Shared.Abstract.IControl;
using System.Threading;
using System.Windows.Threading;

namespace BrilaDex.GUI.Core
{
    public sealed partial class PmControls
    {
        /// <summary>
        /// Keyed by CompositeID; AllControls is built from these keys once, at the end of
        /// construction.
        /// </summary>
        private readonly Dictionary<CompositeID, Control> _allControls;
        private readonly Dictionary<CompositeID, ControlActionData> _controlActions;
        private ClientVisualState coreViewModel;
        private bool _available;
        private ClientConfig _clientSettings;

        /// <summary>
        /// Both locks are static, so every PmControls instance shares them.
        /// </summary>
        static readonly ReaderWriterLockSlim ControlActionLock = new ReaderWriterLockSlim();
        static readonly ReaderWriterLockSlim CurrentDeviceLock = new ReaderWriterLockSlim();

        public event EventHandler ClientSettingsChanged;
        /// <summary>
        /// Bound once in the constructor to OnPmControlsReady and handed out through
        /// PmControlsReadyEventHandler.
        /// </summary>
        readonly EventHandler<EventArgs<HashSet<CompositeID>>> _pmControlsReady;

        public EventHandler<EventArgs<HashSet<CompositeID>>> PmControlsReadyEventHandler
        {
            get { return _pmControlsReady; }
        }
        
        public HashSet<CompositeID> AllControls
        {
            get;
            private set;
        }

        public GCodeFile CurrentFile { get; set; }

        public PinStates PinState { get; set; }

        public HashSet<CompositeID> ControlsUsed { get; set; }

        public HashSet<CompositeID> ControlsInMillimeters { get; }

        public HashSet<CompositeID> ControlsEnabledInDemoMode { get; set; }

        public HashSet<CompositeID> HomingDependentControls { get; set; }

        public SoftwareInfo UpdateInfo { get; set; }

        internal ControlStore.Data ControlData { get; set; }

        public Dictionary<string, string> StartupArgs { get; set; }

        DeviceInfo _currentDevice;

        public DeviceInfo CurrentDevice
        {
            get
            {
                return _currentDevice;
            }
            set
            {
                _currentDevice = value;
            }
        }
        public ServerConfig ServerSettings { get; set; }

        public ClientConfig ClientSettings
        {
            get { return _clientSettings; }
            set
            {
                _clientSettings = value;
                // Raised after the field is stored, so handlers see the new settings; it fires
                // even when the same object is assigned again.
                if (ClientSettingsChanged != null)
                    ClientSettingsChanged(this, System.EventArgs.Empty);
            }
        }

        private DeviceInfo _currentThcDevice;
        public DeviceInfo CurrentThcDevice
        {
            get { return _currentThcDevice; }
            set
            {
                // Equals(object, object) tolerates nulls, so clearing or setting from null works
                // without a null check.
                if (!Equals(_currentThcDevice, value))
                    _currentThcDevice = value;
            }
        }

        public bool Available
        {
            get
            {
                return _available;
            }

            set
            {
                // Only a real change does work, so assigning false twice resets the controls just
                // once.
                if (_available != value)
                {
                    _available = value;
                    // Requires ClientVisualState to be registered in the SimpleIoc default
                    // container before Available changes.
                    SimpleIoc.Default.GetInstance<ClientVisualState>().ServerAvailable = _available;
                    if (!value)
                    {
                        ResetControls(false);
                    }
                }
            }
        }

        public PmControls()
        {
            _allControls = new Dictionary<CompositeID, Control>();
            _controlActions = new Dictionary<CompositeID, ControlActionData>();
            ControlData = new ControlStore.Data();
            HomingDependentControls = new HashSet<CompositeID>();
            ControlsEnabledInDemoMode = new HashSet<CompositeID>();
            ControlsUsed = new HashSet<CompositeID>();
            ControlsInMillimeters = new HashSet<CompositeID>();
            PinState = new PinStates();
            CurrentFile = new GCodeFile();
            // Assigned before InitializeControls runs, so the delegate already exists during
            // initialization.
            _pmControlsReady = OnPmControlsReady;
            InitializeControls();
            // The HashSet copies the keys, so later additions to _allControls do not appear in
            // AllControls.
            AllControls = new HashSet<CompositeID>(_allControls.Keys);
            ResetControls(false);
        }
    }
}
