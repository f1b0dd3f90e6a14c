using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.GUI.Views;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// AxisControlViewModel's services and ids under the names its pieces use, and the command handlers the commands name.
    /// </summary>
    public partial class AxisControlViewModel
    {
        /// <summary>
        /// Property each axis button raises after its action (numbered look-up of the pieces).
        /// </summary>
        private static readonly Dictionary<int, string> PropertyNameTable = new Dictionary<int, string>
        {
            { 43264, "BtnZeroWState" }, { 45706, "BtnHomingAndZeroState" }, { 45802, "BtnHomeXState" }, { 45866, "BtnHomeYState" },
            { 45930, "BtnHomeZState" }, { 45994, "BtnHomeAState" }, { 46058, "BtnHomeBState" }, { 46122, "BtnHomeCState" },
            { 46186, "BtnHomeUState" }, { 46250, "BtnHomeVState" }, { 46314, "BtnHomeWState" }, { 46378, "BtnHomingState" },
            { 46482, "BtnSoftLimitsState" }
        };

        PmControls _pmControlsService;
        SheetAlignmentWindow alignmentWindow;
        readonly Dictionary<CompositeID, string[]> propertiesByControl = new Dictionary<CompositeID, string[]>();
        /// <summary>
        /// Coordinate controls whose shown value depends on the machine/work coordinate switch, with the properties showing them.
        /// </summary>
        readonly Dictionary<CompositeID, string[]> coordinatePropertiesByControl = new Dictionary<CompositeID, string[]>
        {
            { PMID.AxisXCoordID, new[] { "AxisXWorkCoord", "AxisXMachineCoord" } },
            { PMID.AxisYCoordID, new[] { "AxisYWorkCoord", "AxisYMachineCoord" } },
            { PMID.AxisZCoordID, new[] { "AxisZWorkCoord", "AxisZMachineCoord" } },
            { PMID.AxisACoordID, new[] { "AxisAWorkCoord", "AxisAMachineCoord" } },
            { PMID.AxisBCoordID, new[] { "AxisBWorkCoord", "AxisBMachineCoord" } },
            { PMID.AxisCCoordID, new[] { "AxisCWorkCoord", "AxisCMachineCoord" } },
            { PMID.AxisUCoordID, new[] { "AxisUWorkCoord", "AxisUMachineCoord" } },
            { PMID.AxisVCoordID, new[] { "AxisVWorkCoord", "AxisVMachineCoord" } },
            { PMID.AxisWCoordID, new[] { "AxisWWorkCoord", "AxisWMachineCoord" } },
        };
        bool mCoordSelected;

        public AxisControlViewModel()
        {
            InitializeViewModel();
            // the properties each control's new value changes
            propertiesByControl[new AxisAMachineDimID()] = new[] { "AxisAMachineCoord" };
            propertiesByControl[new AxisAWorkDimID()] = new[] { "AxisAWorkCoord" };
            propertiesByControl[new AxisAWorkOffsetID()] = new[] { "AxisAWorkOffset" };
            propertiesByControl[new AxisBMachineDimID()] = new[] { "AxisBMachineCoord" };
            propertiesByControl[new AxisBWorkDimID()] = new[] { "AxisBWorkCoord" };
            propertiesByControl[new AxisCMachineDimID()] = new[] { "AxisCMachineCoord" };
            propertiesByControl[new AxisCWorkDimID()] = new[] { "AxisCWorkCoord" };
            propertiesByControl[new AxisUMachineDimID()] = new[] { "AxisUMachineCoord" };
            propertiesByControl[new AxisUWorkDimID()] = new[] { "AxisUWorkCoord" };
            propertiesByControl[new AxisVMachineDimID()] = new[] { "AxisVMachineCoord" };
            propertiesByControl[new AxisVWorkDimID()] = new[] { "AxisVWorkCoord" };
            propertiesByControl[new AxisWMachineDimID()] = new[] { "AxisWMachineCoord" };
            propertiesByControl[new AxisWWorkDimID()] = new[] { "AxisWWorkCoord" };
            propertiesByControl[new AxisXMachineDimID()] = new[] { "AxisXMachineCoord" };
            propertiesByControl[new AxisXWorkDimID()] = new[] { "AxisXWorkCoord" };
            propertiesByControl[new AxisXWorkOffsetID()] = new[] { "AxisXWorkOffset" };
            propertiesByControl[new AxisYMachineDimID()] = new[] { "AxisYMachineCoord" };
            propertiesByControl[new AxisYWorkDimID()] = new[] { "AxisYWorkCoord" };
            propertiesByControl[new AxisYWorkOffsetID()] = new[] { "AxisYWorkOffset" };
            propertiesByControl[new AxisZMachineDimID()] = new[] { "AxisZMachineCoord" };
            propertiesByControl[new AxisZWorkDimID()] = new[] { "AxisZWorkCoord" };
            propertiesByControl[new AxisZWorkOffsetID()] = new[] { "AxisZWorkOffset" };
            propertiesByControl[new BtnHomeAID()] = new[] { "BtnHomeAState", "BtnHomeAEnabled" };
            propertiesByControl[new BtnHomeBID()] = new[] { "BtnHomeBState", "BtnHomeBEnabled" };
            propertiesByControl[new BtnHomeCID()] = new[] { "BtnHomeCState", "BtnHomeCEnabled" };
            propertiesByControl[new BtnHomeUID()] = new[] { "BtnHomeUState", "BtnHomeUEnabled" };
            propertiesByControl[new BtnHomeVID()] = new[] { "BtnHomeVState", "BtnHomeVEnabled" };
            propertiesByControl[new BtnHomeWID()] = new[] { "BtnHomeWState", "BtnHomeWEnabled" };
            propertiesByControl[new BtnHomeXID()] = new[] { "BtnHomeXState", "BtnHomeXEnabled" };
            propertiesByControl[new BtnHomeYID()] = new[] { "BtnHomeYState", "BtnHomeYEnabled" };
            propertiesByControl[new BtnHomeZID()] = new[] { "BtnHomeZState", "BtnHomeZEnabled" };
            propertiesByControl[new BtnHomingAndZeroID()] = new[] { "BtnHomingAndZeroState", "BtnHomingAndZeroEnabled" };
            propertiesByControl[new BtnHomingID()] = new[] { "BtnHomingState", "BtnHomingEnabled" };
            propertiesByControl[new BtnMCoordID()] = new[] { "BtnMCoordEnabled" };
            propertiesByControl[new BtnSoftLimitsID()] = new[] { "BtnSoftLimitsState", "BtnSoftLimitsEnabled" };
            propertiesByControl[new BtnZeroVID()] = new[] { "BtnZeroVState", "BtnZeroVEnabled" };
            propertiesByControl[new BtnZeroWID()] = new[] { "BtnZeroWState", "BtnZeroWEnabled" };
            propertiesByControl[new LedHomingAID()] = new[] { "LedHomingAState" };
            propertiesByControl[new LedHomingBID()] = new[] { "LedHomingBState" };
            propertiesByControl[new LedHomingCID()] = new[] { "LedHomingCState" };
            propertiesByControl[new LedHomingUID()] = new[] { "LedHomingUState" };
            propertiesByControl[new LedHomingVID()] = new[] { "LedHomingVState" };
            propertiesByControl[new LedHomingWID()] = new[] { "LedHomingWState" };
            propertiesByControl[new LedHomingXID()] = new[] { "LedHomingXState" };
            propertiesByControl[new LedHomingYID()] = new[] { "LedHomingYState" };
            propertiesByControl[new LedHomingZID()] = new[] { "LedHomingZState" };
        }


        private static string AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(int id) => PropertyNameTable[id];

        public bool BtnZeroXEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroXID);
        public bool BtnZeroYEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroYID);
        public bool BtnZeroZEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroZID);
        public bool BtnZeroAEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroAID);
        public bool BtnZeroBEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroBID);
        public bool BtnZeroCEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroCID);
        public bool BtnZeroUEnabled => _pmControlsService.IsEnabled(PMID.BtnZeroUID);

        private void OnSetMCoordState(CompositeID id)
        {
            foreach (string property in coordinatePropertiesByControl[id])
                RaisePropertyChanged(property);
        }

        private void ZeroAxisX() => ZeroAction_X();
        private void ZeroAxisY() => ZeroAction_Y();
        private void ZeroAxisZ() => ZeroAction_Z();
        private void ZeroAxisA() => ZeroAction_A();
        private void ZeroAxisB() => ZeroAction_B();
        private void ZeroAxisC() => ZeroAction_C();
        private void ZeroAxisU() => ZeroAction_U();
        private void ZeroAxisV() => ZeroAction_V();
        private void ZeroAxisW() => OnZeroAxisW();
        private void HomeX() => OnHomeAxisX();
        private void HomeY() => OnHomeAxisY();
        private void HomeZ() => OnHomeAxisZ();
        private void HomeA() => OnHomeAxisA();
        private void HomeB() => OnHomeAxisB();
        private void HomeC() => OnHomeAxisC();
        private void HomeU() => OnHomeAxisU();
        private void HomeV() => OnHomeAxisV();
        private void HomeW() => OnHomeAxisW();
        private void Homing() => OnHoming();
        private void HomingAndZero() => OnHomingAndZero();
        private void ToggleMachineCoord() => OnToggleMCoord();
        private void ToggleSoftLimits() => OnSoftLimits();

        /// <summary>
        /// Opens the sheet alignment window (SheetAlignmentViewModel) beside the element it is opened from.
        /// </summary>
        private void ShowSheetAlignmentWindow(System.Windows.FrameworkElement target)
        {
            ShowSheetAlignmentModal(target);
            var window = alignmentWindow;
            if (window == null || window.IsVisible)
                return;
            window.DataContext = SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>();
            window.Closed += (sender, e) =>
            {
                alignmentWindow = null;
                SheetAlignmentWindowOpen = false;
            };
            SheetAlignmentWindowOpen = true;
            window.Show();
        }

        private void HalfU() => SendAxisAction(PMID.BtnHalfUId);
        private void HalfV() => SendAxisAction(PMID.BtnHalfVId);
        private void HalfW() => SendAxisAction(PMID.BtnHalfWId);
        private void GoToSafeZ() => SendAxisAction(PMID.BtnSafeZId);

        /// <summary>
        /// Presses an axis button that has no handler of its own, as the other axis buttons do.
        /// </summary>
        private void SendAxisAction(CompositeID id)
        {
            if (!_pmControlsService.IsEnabled(id))
                return;
            _pmControlsService.SetValue(id, 1);
            ControlActionDone.Raise(this, new EventArgs<ControlAction>(new ControlAction(id, 1, "", CMDModifiers.None)));
        }
    }
}
