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
            var handler = MMAPBPJMDANIHBPBIDJLLMIMBPMJNHJNLLEN;
            if (handler != null)
                handler(this, new EventArgs<PinStateUpdated>(e));
        }
        #endregion

        #region General getters/setters
        public static MainCore Instance
        {
            get { return IHEEMPMNDBGBCGEICBKDAIFLJEEOBODCJGCP.Value; }
        }
        #endregion

        #region Constructor
        private MainCore()
        {
            // Resolving XML config
            MAKFLOJPFHJHNLIHNLGHLMHKDCANDJBGGING = SimpleIoc.Default.GetInstance<XmlConfig>();
            LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK = SimpleIoc.Default.GetInstance<PmControls>();
            OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK = SimpleIoc.Default.GetInstance<ClientVisualState>();
            KHBDBMPECNFMELFBMPIAIHFGGKLBEMFGCMCH = SimpleIoc.Default.GetInstance<AccessControlViewModel>();
            HKANIEOEDHKCPIBDNHGHHNCLKJAOMDNPFFPM = SimpleIoc.Default.GetInstance<LocalizationManager>();
            HJCCMAJFBEBMLGEEMFHJCAHMNPJOLHLMAJJM = SimpleIoc.Default.GetInstance<PluginManager>();
            HJPGCHEEACPDJECPOMOGIBCGKDNBLPNFJPGH = FileOperations.Instance;
            
            NAHNOIPCOAIFMPJCNCNEPEJKDPHJNPKPMHHH = PMConstants.DefaultServerIP;
            BHBJEGBBDKHOAJLGJFNKPGIACEHPNHLPNFPN = PMConstants.DefaultCmdPort;
            NOJPPPDPEGLLBLJLNNGNNFJNJIHEEELJAPIK = PMConstants.DefaultCmdReconnectInterval;

            FFGMHCLBKIHMEFBOFGCGGCNIABLBICLJDHIO = DateTime.MinValue;
            ADKEHNLCAJPDOEKEPGGHEOHPENEHJDIAGBEH = DateTime.MinValue;
            POFODLJDKOMJHJIMJBCJAHJBFENJADNFADEI = new object();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            RegisterCoreEventHandlers();
        }
        #endregion

        #region Private methods

        private void RegisterCoreEventHandlers()
        {
            ControlActionEventHandler = ControlActionStarted;
            UpdateControlInsideClientEventHandler = ClearPurgedFiles;
            UpdateDistanceUnitsDependentControlEventHandler = UpdateDistanceControlInsideClientDelegate;
            UpdateConfirmedEventHandler = PerformUpdate;
            UpdateRequestedEventHandler = OnCheckUpdate;
            ServerAddressEnteredEventHandler = NewDestinationAddressEnteredDelegate;
            HJPGCHEEACPDJECPOMOGIBCGKDNBLPNFJPGH.NewFileLoaded += ExecuteFileReadyAction;
        }
        public void Start()
        {
            MHOLAKMDIDHNPJJNLJDECFCLGBHKJDGDHHPB = HKANIEOEDHKCPIBDNHGHHNCLKJAOMDNPFFPM.CurrentDictionary;
            OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.VisualDisabled = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Visual.DisableVisual;
            Messenger.Default.Register<NotificationMessage>(this, MainCoreToken, MvvMNotificationHandler);

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                IPAddress addr;
                if (IPAddress.TryParse(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Network.SrvAddress, out addr))
                {
                    SrvIP = addr;
                    CmdPort = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Network.SrvPort;
                    CmdReconnectInterval = LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ClientSettings.Network.ReconnectInterval;
                }
            }
            InitializeCore(SrvIP, CmdPort, CmdReconnectInterval);
        }

        #endregion
        #region Dispatched tasks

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

        private void HandleRegisterAccess(PMAccess c)
        {
            if (c == null) return;

            LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.ApplyAccess(c);
            KHBDBMPECNFMELFBMPIAIHFGGKLBEMFGCMCH.Refresh();
            OKFMNEGFEOGNHOKGGMGCCCIOGOAGLOBJJICK.MenuItemEnabled = !c.Mode.HasFlag(PMAccess.AccessMode.ModeLocked);
        }
        private void HandleHeatStateUpdated(PinStates c)
        {
            if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.PinState != null)
            {
                UtilityMethods.RunInDispatcherThread(() =>
                {
                    var updated = c.Update(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.PinState);
                    if (updated != PinStateUpdated.None)
                        OnPinStateUpdated(updated);
                }, null);
                return;
            }

            LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.PinState = c;
            PBBJJHNBCNOMPMPJMLONKCFBDKENOAAMPGAN = PinStateUpdated.None;
        }
        private void HandleNewFileBinaryChunk(byte[] c)
        {
            if (c == null || UtilityMethods.IsZeroMD5Hash(c) == true ||
                LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.Hash.SequenceEqual(c) == false)
            {
                return;
            }
            ExecuteFileBodyAction(LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile);
        }
        private void HandleNewFileCoordinates(byte[] c)
        {
            if (UtilityMethods.IsZeroMD5Hash(c) == false)
            {
                if (HJPGCHEEACPDJECPOMOGIBCGKDNBLPNFJPGH.FileLoaded == false)
                    return;
                if (LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.CurrentFile.Hash.SequenceEqual(c) == true)
                    return;
            }
            CloseCurrentFile();
        }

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
        public VisualizationUserControl VisualControl {
            get
            {
                return MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN;
            }
            set
            {
                if (MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN != null)
                {
                    MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN.RenderingOutofMemoryRaised -= VisualOutOfMemory;
                }
                if (value != null)
                {
                    MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN = value;
                    MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN.RenderingOutofMemoryRaised += VisualOutOfMemory;
                }
                else
                {
                    MDPLEFIAOCJHJGEOGHOFBILIDBHDAELCLEHN = null;
                }
            }
        }
        public int FileGCodeOutPort
        {
            get
            {
                return (int)LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(CompositeID.FileGCodeOutPort);
            }
            set
            {

            }
        }
        public int FileGCodeInPort
        {
            get
            {
                return (int)LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(CompositeID.FileGCodeInPort);
            }
            set
            {

            }
        }
        public int File3DPort
        {
            get
            {
                return (int)LMBCKCGOKPJBJFJOBDHJMGGHNOMBLIBCPPFK.GetValue(CompositeID.File3DPort);
            }
            set
            {

            }
        }
        public IPAddress SrvIP
        {
            get
            {
                return NAHNOIPCOAIFMPJCNCNEPEJKDPHJNPKPMHHH;
            }
            set
            {
                NAHNOIPCOAIFMPJCNCNEPEJKDPHJNPKPMHHH = value;
            }
        }
        public int CmdPort
        {
            get
            {
                return BHBJEGBBDKHOAJLGJFNKPGIACEHPNHLPNFPN;
            }
            set
            {
                BHBJEGBBDKHOAJLGJFNKPGIACEHPNHLPNFPN = value;
            }
        }
        public int CmdReconnectInterval
        {
            get
            {
                return NOJPPPDPEGLLBLJLNNGNNFJNJIHEEELJAPIK;
            }
            set
            {
                NOJPPPDPEGLLBLJLNNGNNFJNJIHEEELJAPIK = value;
            }
        }
        #endregion
    }
}
