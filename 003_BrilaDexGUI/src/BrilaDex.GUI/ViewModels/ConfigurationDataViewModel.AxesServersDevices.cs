using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Shared.Helpers;
using JetBrains.Annotations;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        [UsedImplicitly] public AxisInfo SelectedAxis
        {
            get => GADOGIPLLAFEKGOEIGLFOGFFIBJFBMMBGNJF;
            internal set
            {
                if (value == null)
                    return;

                if (GADOGIPLLAFEKGOEIGLFOGFFIBJFBMMBGNJF == value)
                    return;

                GADOGIPLLAFEKGOEIGLFOGFFIBJFBMMBGNJF = value;
                TempVelocity = GADOGIPLLAFEKGOEIGLFOGFFIBJFBMMBGNJF.Axis.Velocity;
                TempStepsPer = GADOGIPLLAFEKGOEIGLFOGFFIBJFBMMBGNJF.Axis.StepsPerUnit;

                if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedAxis));
            }
        }

        [UsedImplicitly]
        public ObservableCollection<AxisInfo> AxesInfo
        {
            get => BNEGCDDFCJAFCLIHIKLHJGOKKPONFBHOLHHC;
            set
            {
                BNEGCDDFCJAFCLIHIKLHJGOKKPONFBHOLHHC = value;
                if (KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AxesInfo));
            }
        }

        [UsedImplicitly] public ConfigMotor SelectedMotor {
            get
            {
                return DCGJENCBABHFKKABFMGHGNMHBFKCLBFCKOCJ;
            }
            set
            {
                if (DCGJENCBABHFKKABFMGHGNMHBFKCLBFCKOCJ != value)
                {
                    DCGJENCBABHFKKABFMGHGNMHBFKCLBFCKOCJ = value;
                }

                if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedMotor));
            }
        }

        public ObservableCollection<AxisName> AxisNames
        {
            get => NKNDAMDOHHCFOCACLCBNIGCDKLDIJJOOPCJM;
            set
            {
                NKNDAMDOHHCFOCACLCBNIGCDKLDIJJOOPCJM = value;
                if (KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AxisNames));
            }
        }

        [UsedImplicitly]
        public string ServerDetectionResult
        {
            get => KBOJJBNMLFJOEKMEGLMDAJGJFPMKOAEFOGNF;
            set
            {
                KBOJJBNMLFJOEKMEGLMDAJGJFPMKOAEFOGNF = value;
                    
                if(!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(ServerDetectionResult));
            }
        }

        [UsedImplicitly]
        public string ServerCheckResult
        {
            get => DKOKKOOJDHCHDMKLBIPLBAMGKLLNPGBIGFII;
            set
            {
                DKOKKOOJDHCHDMKLBIPLBAMGKLLNPGBIGFII = value;
                    
                if(!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(ServerCheckResult));
            }
        }

        [UsedImplicitly]
        public ObservableCollection<ServerInfo> AllServers
        {
            get => ICEJBEFDLPKODEHIPGPNIDCMKPAJJBJGNBLA;
            set
            {
                ICEJBEFDLPKODEHIPGPNIDCMKPAJJBJGNBLA = value;
                if (KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    RaisePropertyChanged(nameof(AllServers));
            }
        }
        [UsedImplicitly]
        public ServerInfo SelectedServer
        {
            get => DIMJEJOCNBAOPKNFMCAJEGNGLDKPAJEMEBKN;
            set
            {
                DIMJEJOCNBAOPKNFMCAJEGNGLDKPAJEMEBKN = value;
                RaisePropertyChanged(nameof(SelectedServer));

                RaisePropertyChanged(nameof(IsSimulatorSelected));
            }
        }

        [UsedImplicitly]
        public System.ComponentModel.ICollectionView AllDevicesView
        {
            get => HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI;
            set
            {
                if (HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI == null)
                    return;

                HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI = value;

                RaisePropertyChanged(nameof(AllDevicesView));
            }
        }

        [UsedImplicitly]
        public DeviceInfo SelectedDevice
        {
            get => HABIGGEKHAPKLCDGKJEMCCGAOCADJKNFMNPP;
            set
            {
                RaisePropertyChanged(nameof(IsSimulatorSelected));

                if (value == null)
                    return;

                if (Equals(HABIGGEKHAPKLCDGKJEMCCGAOCADJKNFMNPP, value))
                    return;

                HABIGGEKHAPKLCDGKJEMCCGAOCADJKNFMNPP = value;

                if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedDevice));
                RaisePropertyChanged(nameof(IsSimulatorSelected));
                RaisePropertyChanged(nameof(FloodPin));
            }
        }

        [UsedImplicitly]
        public bool IsSimulatorSelected
        {
            get
            {
                return HABIGGEKHAPKLCDGKJEMCCGAOCADJKNFMNPP == null || string.Equals(HABIGGEKHAPKLCDGKJEMCCGAOCADJKNFMNPP.DisplayNameShort, NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[Resources.SIMULATOR] as string, StringComparison.OrdinalIgnoreCase);
            }
        }

        public string GCodeExtensions
        {
            get => LJNBKMMBJDKJHDKDIBMKONPNNEPCHCHCMLMC;
            set
            {
                if (LJNBKMMBJDKJHDKDIBMKONPNNEPCHCHCMLMC == value)
                    return;

                LJNBKMMBJDKJHDKDIBMKONPNNEPCHCHCMLMC = value;
                IsChanged = true;

                if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                if (ClientSettingsLocalCopy != null)
                    ClientSettingsLocalCopy.File.GCodeExtensions = value;

                RaisePropertyChanged(nameof(GCodeExtensions));
            }
        }

        [UsedImplicitly]
        public int SelectedIndex
        {
            get => OKNDCNIFNMHHAIIIHODINDAIHHBCJGODKMFO;
            set
            {
                if (value < 0)
                    return;

                OKNDCNIFNMHHAIIIHODINDAIHHBCJGODKMFO = value;

                if (BNEGCDDFCJAFCLIHIKLHJGOKKPONFBHOLHHC == null)
                    return;

                SelectedAxis = AxesInfo[OKNDCNIFNMHHAIIIHODINDAIHHBCJGODKMFO];
                StepsFrequency = Math.Round(((SelectedAxis.Axis.Velocity / 60000d) * SelectedAxis.Axis.StepsPerUnit), 3);

                if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    return;

                RaisePropertyChanged(nameof(SelectedAxis));
                RaisePropertyChanged(nameof(SelectedIndex));

                CELIBPEAMPDIEGACBHDEBNIAFPDIAAEDIBBF.Raise(this, new SettingsUpdatedEventArgs(true, false, false));
            }
        }

        [UsedImplicitly] public ObservableCollection<SpindleModeName> SpindleModeNames
        {
            get => NLEOPJAHLAONBFGLOIKNDAABIAFFIPIIOMIJ;
            set
            {
                NLEOPJAHLAONBFGLOIKNDAABIAFFIPIIOMIJ = value;
                if (KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
                    RaisePropertyChanged(nameof(SpindleModeNames));
            }
        }

        public ServerConfig ServerSettingsLocalCopy
        {
            get => NLCFOCHFDIPIGEEKFJICBEHHIOEECHBMHKHK;
            set
            {
                if (value == null)
                    return;

                BrilaDex.GUI.Helpers.UtilityMethods.RunInDispatcherThread(() =>
                {
                    if (NLCFOCHFDIPIGEEKFJICBEHHIOEECHBMHKHK == value)
                        return;

                    NLCFOCHFDIPIGEEKFJICBEHHIOEECHBMHKHK = value;
                    RaisePropertyChanged(nameof(ServerSettingsLocalCopy));
                }, null);
            }
        }

        public PinDescriptor MistPin
        {
            get => ServerSettingsLocalCopy == null ? new PinDescriptor() : ServerSettingsLocalCopy.Device.OutputPins [Resources.MIST_COOLANT];
            set { if (ServerSettingsLocalCopy != null) ServerSettingsLocalCopy.Device.OutputPins[Resources.MIST_COOLANT] = value; }
        }

        public PinDescriptor FloodPin
        {
            get => ServerSettingsLocalCopy == null ? new PinDescriptor() : ServerSettingsLocalCopy.Device.OutputPins [Resources.FLOOD_COOLANT];
            set { if (ServerSettingsLocalCopy != null) ServerSettingsLocalCopy.Device.OutputPins[Resources.FLOOD_COOLANT] = value; }
        }

        [UsedImplicitly]
        public ClientConfig ClientSettingsLocalCopy
        {
            get => OCGJNBCOMANJNHIOPKGMBLJDOBLCCGPKKOBL;
            set
            {
                OCGJNBCOMANJNHIOPKGMBLJDOBLCCGPKKOBL = value;
                RaisePropertyChanged(nameof(ClientSettingsLocalCopy));
            }
        }

        public double CVTolerance
        {
            get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(Resources.CUTTER_COMP_TOLERANCE);
            set
            {
                BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(Resources.CUTTER_COMP_TOLERANCE, value);
                PropertyChanging?.Invoke(this, null);
            }
        }
    }
}
