using System;
using GalaSoft.MvvmLight;
using BrilaDex.GUI.Abstract;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel : ViewModelBase, IControlActionEventPublisher, IControlsUpdatedEventSubscriber
    {
        #region Properties

        //GENERAL CONTROLS PROPERTIES
        public bool BtnZeroVState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnZeroVID()); set => RaisePropertyChanged(nameof(BtnZeroVState)); }
        public bool BtnZeroVEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnZeroVID()); }

        public bool BtnZeroWState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnZeroWID()); set => RaisePropertyChanged(nameof(BtnZeroWState)); }
        public bool BtnZeroWEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnZeroWID()); }

        public bool BtnHomeXState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeXID()); set { } }
        public bool BtnHomeXEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeXID()); }
        public bool BtnHomeYState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeYID()); set { } }
        public bool BtnHomeYEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeYID()); }
        public bool BtnHomeZState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeZID()); set { } }
        public bool BtnHomeZEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeZID()); }
        public bool BtnHomeAState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeAID()); set { } }
        public bool BtnHomeAEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeAID()); }
        public bool BtnHomeBState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeBID()); set { } }
        public bool BtnHomeBEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeBID()); }
        public bool BtnHomeCState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeCID()); set { } }
        public bool BtnHomeCEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeCID()); }
        public bool BtnHomeUState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeUID()); set { } }
        public bool BtnHomeUEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeUID()); }
        public bool BtnHomeVState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeVID()); set { } }
        public bool BtnHomeVEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeVID()); }
        public bool BtnHomeWState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomeWID()); set { } }
        public bool BtnHomeWEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomeWID()); }

        //LedHomingX-W
        public bool LedHomingXState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingXID()); set => RaisePropertyChanged(nameof(LedHomingXState)); }
        public bool LedHomingYState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingYID()); set => RaisePropertyChanged(nameof(LedHomingYState)); }
        public bool LedHomingZState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingZID()); set => RaisePropertyChanged(nameof(LedHomingZState)); }
        public bool LedHomingAState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingAID()); set => RaisePropertyChanged(nameof(LedHomingAState)); }
        public bool LedHomingBState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingBID()); set => RaisePropertyChanged(nameof(LedHomingBState)); }
        public bool LedHomingCState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingCID()); set => RaisePropertyChanged(nameof(LedHomingCState)); }
        public bool LedHomingUState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingUID()); set => RaisePropertyChanged(nameof(LedHomingUState)); }
        public bool LedHomingVState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingVID()); set => RaisePropertyChanged(nameof(LedHomingVState)); }
        public bool LedHomingWState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new LedHomingWID()); set => RaisePropertyChanged(nameof(LedHomingWState)); }

        public bool BtnHomingAndZeroState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomingAndZeroID()); set { } }
        public bool BtnHomingAndZeroEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomingAndZeroID()); }

        public bool BtnHomingState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnHomingID()); set { } }
        public bool BtnHomingEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnHomingID()); }

        //BtnMCoord
        public bool MCoordSelected
        {
            get => EMEJPBOAOKKLBCPGOOEBGEFPJNNBNECGAHIA;
            set
            {
                if (EMEJPBOAOKKLBCPGOOEBGEFPJNNBNECGAHIA != value)
                {
                    EMEJPBOAOKKLBCPGOOEBGEFPJNNBNECGAHIA = value;
                    BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(new BtnMCoordID(), value == true ? 1 : 0);
                    ExtensionMethods.Raise(LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI, this, new EventArgs<ControlAction>(new ControlAction(new BtnMCoordID(), value == true ? 1 : 0, "", CMDModifiers.NoValueModification)));

                    foreach (var id in JKMCHPEADFJFBGHCFBHMMOAPFJPANHJCFCAG.Keys)
                    {
                        OnSetMCoordState(id);
                    }
                    RaisePropertyChanged(nameof(MCoordSelected));
                }
            }
        }

        public bool BtnMCoordEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnMCoordID()); }

        //BtnSoftLimits
        public bool BtnSoftLimitsState { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsActive(new BtnSoftLimitsID()); set { } }
        public bool BtnSoftLimitsEnabled { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(new BtnSoftLimitsID()); }

        //NumericTextboxes
        public double AxisXWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisXWorkDimID()); }
        public double AxisYWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisYWorkDimID()); }
        public double AxisZWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisZWorkDimID()); }
        public double AxisAWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisAWorkDimID()); }
        public double AxisBWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisBWorkDimID()); }
        public double AxisCWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisCWorkDimID()); }
        public double AxisUWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisUWorkDimID()); }
        public double AxisVWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisVWorkDimID()); }
        public double AxisWWorkCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisWWorkDimID()); }

        public double AxisXMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisXMachineDimID()); }
        public double AxisYMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisYMachineDimID()); }
        public double AxisZMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisZMachineDimID()); }
        public double AxisAMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisAMachineDimID()); }
        public double AxisBMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisBMachineDimID()); }
        public double AxisCMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisCMachineDimID()); }
        public double AxisUMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisUMachineDimID()); }
        public double AxisVMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisVMachineDimID()); }
        public double AxisWMachineCoord { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisWMachineDimID()); }

        public double AxisXWorkOffset { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisXWorkOffsetID()); }
        public double AxisYWorkOffset { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisYWorkOffsetID()); }
        public double AxisZWorkOffset { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisZWorkOffsetID()); }
        public double AxisAWorkOffset { get => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.GetValue(new AxisAWorkOffsetID()); }

        #endregion
    }
}
