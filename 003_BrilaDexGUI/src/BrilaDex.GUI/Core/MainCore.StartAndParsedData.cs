/*
 * Sets up the MainCore singleton and routes server data into client state. The private constructor
 * resolves shared services from SimpleIoc.Default, seeds default server address, port and
 * reconnect interval, and wires core handlers unless running under the designer. Start then
 * replaces those defaults with the saved network settings when the address parses, and calls
 * InitializeCore. HandleParsedData sends each parsed command to a handler that updates pin state,
 * access rights or the current file. A new server address tears down core events, re-initializes
 * with the new endpoint and registers the events again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Persistence;
using BrilaDex.GUI.Properties;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using static BrilaDex.GUI.Shared.Core.PMExceptionHandler;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.ViewModels;
using BrilaDex.GUI.XmlConfiguration;
using System.Net.NetworkInformation;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using VisualizationControl;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.Core
{
    public partial class MainCore
    {
        #region Event names getter
        private void OnPinStateUpdated(PinStateUpdated e)
        {
            // Copying the event to a local before the null check means a subscriber removed
            // between the check and the call cannot cause a null reference.
            var handler = PinStateInfoUpdated;
            if (handler != null)
                handler(this, new EventArgs<PinStateUpdated>(e));
        }
        #endregion

        #region General getters/setters
        /// <summary>
        /// The constructor is private, so this is the only way to reach the core, and every caller
        /// shares the object held by _lazyInstance.
        /// </summary>
        public static MainCore Instance
        {
            get { return _lazyInstance.Value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Each GetInstance call needs its type registered in SimpleIoc.Default before Instance is
        /// first read, or construction fails.
        /// </summary>
        private MainCore()
        {
            // Resolving XML config
            _xmlConfiguration = SimpleIoc.Default.GetInstance<XmlConfig>();
            _pmControlsService = SimpleIoc.Default.GetInstance<PmControls>();
            _visualState = SimpleIoc.Default.GetInstance<ClientVisualState>();
            _accessControl = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            _localizationService = SimpleIoc.Default.GetInstance<LocalizationManager>();
            _pluginManagerService = SimpleIoc.Default.GetInstance<PluginManager>();
            _fileOperationsService = FileOperations.Instance;
            
            // These defaults stay in effect unless Start finds a parsable server address in the
            // client settings.
            _serverAddress = PMConstants.DefaultServerIP;
            _cmdPort = PMConstants.DefaultCmdPort;
            _cmdReconnectInterval = PMConstants.DefaultCmdReconnectInterval;

            // DateTime.MinValue marks that no edit time has been recorded yet.
            _gCodeFileTimeBeforeEdit = DateTime.MinValue;
            _gCodeFileTimeAfterEdit = DateTime.MinValue;
            _syncRoot = new object();

            // In the designer, construction stops here, so no core handlers or file-load
            // subscription are attached.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            RegisterCoreEventHandlers();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Called once, from the constructor; a second call would add another NewFileLoaded
        /// subscription, so ExecuteFileReadyAction would run twice per load.
        /// </summary>
        private void RegisterCoreEventHandlers()
        {
            ControlActionEventHandler = ControlActionStarted;
            UpdateControlInsideClientEventHandler = ClearPurgedFiles;
            UpdateDistanceUnitsDependentControlEventHandler = UpdateDistanceControlInsideClientDelegate;
            UpdateConfirmedEventHandler = PerformUpdate;
            UpdateRequestedEventHandler = OnCheckUpdate;
            ServerAddressEnteredEventHandler = NewDestinationAddressEnteredDelegate;
            _fileOperationsService.NewFileLoaded += ExecuteFileReadyAction;
        }
        public void Start()
        {
            _languageDictionary = _localizationService.CurrentDictionary;
            _visualState.VisualDisabled = _pmControlsService.ClientSettings.Visual.DisableVisual;
            Messenger.Default.Register<NotificationMessage>(this, MainCoreToken, MvvMNotificationHandler);

            // Port and reconnect interval are only taken from settings together with a valid IP.
            // For example, an address of "localhost" fails IPAddress.TryParse, so the default IP,
            // port and interval are all kept.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                IPAddress addr;
                if (IPAddress.TryParse(_pmControlsService.ClientSettings.Network.SrvAddress, out addr))
                {
                    SrvIP = addr;
                    CmdPort = _pmControlsService.ClientSettings.Network.SrvPort;
                    CmdReconnectInterval = _pmControlsService.ClientSettings.Network.ReconnectInterval;
                }
            }
            // Runs in every case, including design time, using either the parsed settings or the
            // constructor defaults.
            InitializeCore(SrvIP, CmdPort, CmdReconnectInterval);
        }

        #endregion
        #region Dispatched tasks

        /// <summary>
        /// Each case casts Content with "as", so a payload of the wrong type reaches its handler as
        /// null. Command types not listed are ignored. HBOC and MD both go to
        /// HandleChangedControlsList, with the overload picked by the payload type.
        /// </summary>
        private void HandleParsedData(object sender, BrilaDex.GUI.Shared.Models.EventArgs<ParsedData> e)
        {
            switch (e.Data.Type)
            {
                case PMCommand.HBOC:
                    {
                        HandleChangedControlsList(e.Data.Content as List<ControlChangeInfo>);
                    }
                    break;
                case PMCommand.HSTA:
                    {
                        HandleHeatStateUpdated(e.Data.Content as PinStates);
                    }
                    break;
                case PMCommand.FC:
                    {
                        HandleNewFileBinaryChunk(e.Data.Content as byte[]);
                    }
                    break;
                case PMCommand.FB:
                    {
                        HandleNewFileCoordinates(e.Data.Content as byte[]);
                    }
                    break;
                case PMCommand.MD:
                    {
                        HandleChangedControlsList(e.Data.Content as StrValAction);
                    }
                    break;
                case PMCommand.REAC:
                    {
                        HandleRegisterAccess(e.Data.Content as PMAccess);
                    }
                    break;
            }
        }

        /// <summary>
        /// After the access rules are applied and the view model refreshed, the menu is disabled
        /// exactly when the ModeLocked flag is set.
        /// </summary>
        private void HandleRegisterAccess(PMAccess c)
        {
            if (c == null) return;

            _pmControlsService.ApplyAccess(c);
            _accessControl.Refresh();
            _visualState.MenuItemEnabled = !c.Mode.HasFlag(PMAccess.AccessMode.ModeLocked);
        }
        /// <summary>
        /// The first state received is stored directly with no event. Later states are merged into
        /// the stored one on the dispatcher thread, and listeners are told only when Update reports
        /// something other than None.
        /// </summary>
        private void HandleHeatStateUpdated(PinStates c)
        {
            if (_pmControlsService.PinState != null)
            {
                UtilityMethods.RunInDispatcherThread(() =>
                {
                    var updated = c.Update(_pmControlsService.PinState);
                    if (updated != PinStateUpdated.None)
                        OnPinStateUpdated(updated);
                }, null);
                return;
            }

            _pmControlsService.PinState = c;
            _lastPinStateUpdate = PinStateUpdated.None;
        }
        /// <summary>
        /// The payload is compared byte by byte as an MD5 hash. The file body action runs only for
        /// a non-null, non-zero hash equal to the current file's hash, so data for any other file
        /// is dropped.
        /// </summary>
        private void HandleNewFileBinaryChunk(byte[] c)
        {
            if (c == null || UtilityMethods.IsZeroMD5Hash(c) == true ||
                _pmControlsService.CurrentFile.Hash.SequenceEqual(c) == false)
            {
                return;
            }
            ExecuteFileBodyAction(_pmControlsService.CurrentFile);
        }
        /// <summary>
        /// An all-zero hash always closes the current file. A non-zero hash keeps it when no file
        /// is loaded or when it matches the current hash. For example, with file A loaded and hash
        /// B received, both checks fall through and A is closed.
        /// </summary>
        private void HandleNewFileCoordinates(byte[] c)
        {
            if (UtilityMethods.IsZeroMD5Hash(c) == false)
            {
                if (_fileOperationsService.FileLoaded == false)
                    return;
                if (_pmControlsService.CurrentFile.Hash.SequenceEqual(c) == true)
                    return;
            }
            CloseCurrentFile();
        }

        /// <summary>
        /// Nothing happens unless the IP or port differs from the current endpoint. Events are
        /// unregistered before the endpoint changes and re-registered only after InitializeCore has
        /// run against the new one.
        /// </summary>
        private void NewDestinationAddressEnteredDelegate(object sender, ServerAddressEventArgs e)
        {
            if (e.ServerIp != SrvIP || e.ServerPort != CmdPort)
            {
                new PMExceptionHandler("Handling server address change has failed - ", Level.Info, "");
                UnregisterCoreEvents();
                SrvIP = e.ServerIp;
                CmdPort = e.ServerPort;
                InitializeCore(SrvIP, CmdPort, CmdReconnectInterval);
                RegisterCoreEvents();
            }
        }
        #endregion
        #region Public getters/setters
        /// <summary>
        /// The out-of-memory handler is detached from the old control before the new one is
        /// attached, so a replaced control no longer calls back into the core. Assigning null just
        /// clears the reference.
        /// </summary>
        public VisualizationUserControl VisualControl {
            get
            {
                return _visualControl;
            }
            set
            {
                if (_visualControl != null)
                {
                    _visualControl.RenderingOutofMemoryRaised -= VisualOutOfMemory;
                }
                if (value != null)
                {
                    _visualControl = value;
                    _visualControl.RenderingOutofMemoryRaised += VisualOutOfMemory;
                }
                else
                {
                    _visualControl = null;
                }
            }
        }
        /// <summary>
        /// The stored value is unboxed to int, so a value of any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        public int FileGCodeOutPort
        {
            get
            {
                return (int)_pmControlsService.GetValue(CompositeID.FileGCodeOutPort);
            }
            set
            {

            }
        }
        public int FileGCodeInPort
        {
            get
            {
                return (int)_pmControlsService.GetValue(CompositeID.FileGCodeInPort);
            }
            set
            {

            }
        }
        public int File3DPort
        {
            get
            {
                return (int)_pmControlsService.GetValue(CompositeID.File3DPort);
            }
            set
            {

            }
        }
        /// <summary>
        /// Changing this value alone does not reconnect. The new endpoint takes effect only when
        /// InitializeCore is called, as the address-change handler does.
        /// </summary>
        public IPAddress SrvIP
        {
            get
            {
                return _serverAddress;
            }
            set
            {
                _serverAddress = value;
            }
        }
        public int CmdPort
        {
            get
            {
                return _cmdPort;
            }
            set
            {
                _cmdPort = value;
            }
        }
        public int CmdReconnectInterval
        {
            get
            {
                return _cmdReconnectInterval;
            }
            set
            {
                _cmdReconnectInterval = value;
            }
        }
        #endregion
    }
}
