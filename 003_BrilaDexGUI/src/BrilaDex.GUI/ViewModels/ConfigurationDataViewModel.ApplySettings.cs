using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.XmlConfiguration;
using TabItem = System.Windows.Controls.TabItem;

namespace BrilaDex.GUI.ViewModels
{
    public partial class ConfigurationDataViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        internal void UpdateMotorMapping(object axisId)
        {
            if (axisId == null)
            {
                return;
            }

            int selectedAxisId = (int)axisId;

            AxisInfo selectedAxis = null;
            ObservableCollection<MotorInfo> selectedMotors = null;

            foreach (var axisInfo in AxesInfo)
            {
                if (axisInfo.Axis.ID == selectedAxisId)
                {
                    selectedAxis = axisInfo;
                    break;
                }
            }

            if (selectedAxis != null)
            {
                selectedMotors = selectedAxis.MotorsArray;
            }

            foreach (var axisInfo in AxesInfo)
            {
                if (axisInfo == selectedAxis)
                {
                    continue;
                }

                for (int index = 0; index < axisInfo.MotorsArray.Count; index++)
                {
                    if (selectedMotors != null && !selectedMotors[index].Mapped)
                    {
                        continue;
                    }

                    var motor = axisInfo.MotorsArray[index];
                    motor.Mapped = false;

                    axisInfo.MotorsArray.RemoveAt(index);
                    axisInfo.MotorsArray.Insert(index, motor);
                }
            }

            BJDKCFECMKNHPBBMEHENPCNGKICNABCLPBKH(AxesInfo);

            if (KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreOpen)
            {
                RaisePropertyChanged((string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27696));
            }

            if (!KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.SettingsAreBusy)
            {
                IsChanged = true;
            }
        }

        internal void OnSettingsTabChanged(TabItem tabItem)
        {
            if (tabItem.Header.Equals(NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[(string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27746)] as string)
                && MotorSettingsUpdated)
            {
                EBPDPICOFKPPPPDAKDMGINPKNJHBJPBACHPL();
                MIOGDPFNIOCLEMABNFOMLDMPOMALNKFPPGCB = false;
                return;
            }

            if (tabItem.Header.Equals(NLOHOMNFGANGGFDKBBPKKIGAGKHODJPCCPOE[(string)AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(27768)] as string)
                && MotorSettingsUpdated)
            {
                BJDKCFECMKNHPBBMEHENPCNGKICNABCLPBKH(AxesInfo);
            }

            MIOGDPFNIOCLEMABNFOMLDMPOMALNKFPPGCB = false;
        }

        internal void StartSettingsTask()
        {
            UtilityMethods.StartNewTask(new Action(CBFPFDGHOKONPEMMKJEKCFPILBLMFBCEAAFM), null);
        }

        internal void InitializeServerSearch()
        {
            IIBONDMFAENDAAGGGLIOCCFKMBEDIENFFGNK();

            var network = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.Network;

            SrvIpToFind = network.SrvAddress != string.Empty ? network.SrvAddress : PMConstants.DefaultIPAddress;
            SrvPortToFind = network.SrvPort > 0 ? network.SrvPort : PMConstants.DefaultCmdPort;

            if (HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI != null)
            {
                HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI.CurrentChanged -= HHFEIBABJJKJCMPIJGCDDKJHDKGFFGDDDEOG;
                HBJPPKJGIJDEDAODGNIACPMIKKGALHJCPKFI.CurrentChanged += HHFEIBABJJKJCMPIJGCDDKJHDKGFFGDDDEOG;
            }
        }

        internal void ApplyClientSettings()
        {
            if (ClientSettingsLocalCopy == null)
            {
                return;
            }

            ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DistanceUnits;
            AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL = ClientSettingsLocalCopy.System.DistanceUnits;

            if (ClientSettingsLocalCopy.System.AreChanged)
            {
                OJKLIGNADBACMDEAEDNOPBKGMMFHBJDGGLIP.SetApplicationCulture(ClientSettingsLocalCopy.System.DefaultLanguage);

                DMMNAMFNFNHKPBAIPJBHHJJJGNNGINDNJNHB();
            }

            if (ClientSettingsLocalCopy.Visual.AreChanged)
            {
                SimpleIoc.Default.GetInstance<PreviewControlViewModel>().NFKPBCGIIPDBFKAJAKBEPPICFGPCCLKDDEDM(ClientSettingsLocalCopy.Visual);
                ClientSettingsLocalCopy.Visual.AreChanged = false;
            }

            OOCPKMPFDKCFEPNDKCOEBBNHCPIKGBEJEJBG(UserMacroList, false);
            OEIENFMJCCADNMIGGDOBEAOINKHABLBDPCDP(IACDKEOKABADEALCBEKMMDBHANBIOFMHIOEC, false);

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings = ClientSettingsLocalCopy.DeepClone();

            HACHKGELMPJMCOHHDOKCACNNEMJNGLJGJBCD = !ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO.Equals(AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL);

            if (HACHKGELMPJMCOHHDOKCACNNEMJNGLJGJBCD)
            {
                MainCore.Instance.UpdateDistanceUnitsDependentControlEventHandler.Invoke(this,
                    new DistanceUnitsUpdatedEventArgs(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL, BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ControlsInMillimeters));

                MainCore.Instance.UpdateControlInsideClientEventHandler.Invoke(this, new EventArgs<HashSet<CompositeID>>(new HashSet<CompositeID>()
                {
                    CompositeID.Language
                }));

                CELIBPEAMPDIEGACBHDEBNIAFPDIAAEDIBBF.Raise(this, new SettingsUpdatedEventArgs(false, false, true));
            }

            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.ShowProEditionFeatures = ClientSettingsLocalCopy.Visual.ShowProFeatures;
            KHKKAAAOPPKHDCFBPBLCBNDMNHEGOGFPKICG.TabStripPositionSet = ClientSettingsLocalCopy.Visual.TabPosition;

            GEEEMPNNGICPAJHLGGKLIHLJCFHGCEAGNOIN.SaveClientSettings(BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings);

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.AreChanged = false;
        }

        private void ApplyServerSettings()
        {
            if (ServerSettingsLocalCopy == null)
            {
                return;
            }

            var controlToCheck = (string)BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ClientSettings.System.DefaultLanguage.GetExtension();

            LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.Language, 0d,
                controlToCheck, CMDModifiers.None)));

            if (HACHKGELMPJMCOHHDOKCACNNEMJNGLJGJBCD)
            {
                foreach (var configAxis in ServerSettingsLocalCopy.Device.Axes)
                {
                    configAxis.StepsPerUnit = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.StepsPerUnit, true);
                    configAxis.Acceleration = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.Acceleration, false);
                    configAxis.Velocity = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.Velocity, false);
                    configAxis.HomePosition = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.HomePosition, false);
                    configAxis.HomeVelocityBackward = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.HomeVelocityBackward, false);
                    configAxis.HomeVelocityForward = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.HomeVelocityForward, false);
                    configAxis.SoftLimitHigh = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.SoftLimitHigh, false);
                    configAxis.SoftLimitLow = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.SoftLimitLow, false);
                    configAxis.HomingMoveAwayDist = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                        configAxis.HomingMoveAwayDist, false);
                }

                ServerSettingsLocalCopy.Server.PrepMoveFeedrate = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                    ServerSettingsLocalCopy.Server.PrepMoveFeedrate, false);
                ServerSettingsLocalCopy.Server.ProbingSpeed = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                    ServerSettingsLocalCopy.Server.ProbingSpeed, false);
                ServerSettingsLocalCopy.Server.ProbingPlateHeight = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                    ServerSettingsLocalCopy.Server.ProbingPlateHeight, false);
                ServerSettingsLocalCopy.Server.SafeZHeight = BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ConvertControlValue(ILMOHABLDOIGBBOADDOFCLPLKBGIDJNPFKDO, AKDPALOHLAHALNLGNFJAPOPIKICKHOOAHJAL,
                    ServerSettingsLocalCopy.Server.SafeZHeight, false);
            }

            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ServerSettings = ServerSettingsLocalCopy;

            string clientSettingsInJson = GEEEMPNNGICPAJHLGGKLIHLJCFHGCEAGNOIN.CreateServerConfigString(BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.ServerSettings);

            LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(CompositeID.LastUsedMachine, 0d,
                clientSettingsInJson, CMDModifiers.None)));
        }
    }
}
