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

        PmControls BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN;
        SheetAlignmentWindow CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH;
        readonly Dictionary<CompositeID, string[]> OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL = new Dictionary<CompositeID, string[]>();
        /// <summary>
        /// Coordinate controls whose shown value depends on the machine/work coordinate switch, with the properties showing them.
        /// </summary>
        readonly Dictionary<CompositeID, string[]> JKMCHPEADFJFBGHCFBHMMOAPFJPANHJCFCAG = new Dictionary<CompositeID, string[]>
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
        bool EMEJPBOAOKKLBCPGOOEBGEFPJNNBNECGAHIA;

        public AxisControlViewModel()
        {
            InitializeViewModel();
            // the properties each control's new value changes
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisAMachineDimID()] = new[] { "AxisAMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisAWorkDimID()] = new[] { "AxisAWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisAWorkOffsetID()] = new[] { "AxisAWorkOffset" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisBMachineDimID()] = new[] { "AxisBMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisBWorkDimID()] = new[] { "AxisBWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisCMachineDimID()] = new[] { "AxisCMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisCWorkDimID()] = new[] { "AxisCWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisUMachineDimID()] = new[] { "AxisUMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisUWorkDimID()] = new[] { "AxisUWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisVMachineDimID()] = new[] { "AxisVMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisVWorkDimID()] = new[] { "AxisVWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisWMachineDimID()] = new[] { "AxisWMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisWWorkDimID()] = new[] { "AxisWWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisXMachineDimID()] = new[] { "AxisXMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisXWorkDimID()] = new[] { "AxisXWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisXWorkOffsetID()] = new[] { "AxisXWorkOffset" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisYMachineDimID()] = new[] { "AxisYMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisYWorkDimID()] = new[] { "AxisYWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisYWorkOffsetID()] = new[] { "AxisYWorkOffset" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisZMachineDimID()] = new[] { "AxisZMachineCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisZWorkDimID()] = new[] { "AxisZWorkCoord" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new AxisZWorkOffsetID()] = new[] { "AxisZWorkOffset" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeAID()] = new[] { "BtnHomeAState", "BtnHomeAEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeBID()] = new[] { "BtnHomeBState", "BtnHomeBEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeCID()] = new[] { "BtnHomeCState", "BtnHomeCEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeUID()] = new[] { "BtnHomeUState", "BtnHomeUEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeVID()] = new[] { "BtnHomeVState", "BtnHomeVEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeWID()] = new[] { "BtnHomeWState", "BtnHomeWEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeXID()] = new[] { "BtnHomeXState", "BtnHomeXEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeYID()] = new[] { "BtnHomeYState", "BtnHomeYEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomeZID()] = new[] { "BtnHomeZState", "BtnHomeZEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomingAndZeroID()] = new[] { "BtnHomingAndZeroState", "BtnHomingAndZeroEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnHomingID()] = new[] { "BtnHomingState", "BtnHomingEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnMCoordID()] = new[] { "BtnMCoordEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnSoftLimitsID()] = new[] { "BtnSoftLimitsState", "BtnSoftLimitsEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnZeroVID()] = new[] { "BtnZeroVState", "BtnZeroVEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new BtnZeroWID()] = new[] { "BtnZeroWState", "BtnZeroWEnabled" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingAID()] = new[] { "LedHomingAState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingBID()] = new[] { "LedHomingBState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingCID()] = new[] { "LedHomingCState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingUID()] = new[] { "LedHomingUState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingVID()] = new[] { "LedHomingVState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingWID()] = new[] { "LedHomingWState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingXID()] = new[] { "LedHomingXState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingYID()] = new[] { "LedHomingYState" };
            OFHJBEAGADAMCMHOFCGLHOOINKLJPCKDKLNL[new LedHomingZID()] = new[] { "LedHomingZState" };
        }

        EventHandler<EventArgs<ControlAction>> LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI => ControlActionDone;

        private static string AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(int id) => PropertyNameTable[id];

        public bool BtnZeroXEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroXID);
        public bool BtnZeroYEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroYID);
        public bool BtnZeroZEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroZID);
        public bool BtnZeroAEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroAID);
        public bool BtnZeroBEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroBID);
        public bool BtnZeroCEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroCID);
        public bool BtnZeroUEnabled => BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(PMID.BtnZeroUID);

        private void OnSetMCoordState(CompositeID id)
        {
            foreach (string property in JKMCHPEADFJFBGHCFBHMMOAPFJPANHJCFCAG[id])
                RaisePropertyChanged(property);
        }

        private static CompositeID ZeroXId() => PMID.BtnZeroXID;
        private static CompositeID ZeroYId() => PMID.BtnZeroYID;
        private static CompositeID ZeroZId() => PMID.BtnZeroZID;
        private static CompositeID ZeroAId() => PMID.BtnZeroAID;
        private static CompositeID ZeroBId() => PMID.BtnZeroBID;
        private static CompositeID ZeroCId() => PMID.BtnZeroCID;
        private static CompositeID ZeroUId() => PMID.BtnZeroUID;
        private static CompositeID ZeroVId() => PMID.BtnZeroVID;
        private static CompositeID amg() => PMID.BtnZeroWID;
        private static CompositeID amz() => PMID.BtnHomingAndZeroID;
        private static CompositeID amh() => PMID.BtnHomeXID;
        private static CompositeID ami() => PMID.BtnHomeYID;
        private static CompositeID amj() => PMID.BtnHomeZID;
        private static CompositeID amk() => PMID.BtnHomeAID;
        private static CompositeID aml() => PMID.BtnHomeBID;
        private static CompositeID amm() => PMID.BtnHomeCID;
        private static CompositeID amn() => PMID.BtnHomeUID;
        private static CompositeID amo() => PMID.BtnHomeVID;
        private static CompositeID amp() => PMID.BtnHomeWID;
        private static CompositeID ana() => PMID.BtnHomingID;
        private static CompositeID anc() => PMID.BtnSoftLimitsID;
        private static CompositeID AxisActionId1() => PMID.BtnHalfXId;
        private static CompositeID AxisActionId2() => PMID.BtnHalfYId;
        private static CompositeID AxisActionId3() => PMID.BtnHalfZId;
        private static CompositeID AxisActionId4() => PMID.BtnHalfAId;
        private static CompositeID AxisActionId5() => PMID.BtnHalfBId;
        private static CompositeID AxisActionId6() => PMID.BtnHalfCId;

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
            var window = CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH;
            if (window == null || window.IsVisible)
                return;
            window.DataContext = SimpleIoc.Default.GetInstance<SheetAlignmentViewModel>();
            window.Closed += (sender, e) =>
            {
                CFOPDAHGLJBNBLINFMNHMAHEDPBBJPODGPJH = null;
                SheetAlignmentWindowOpen = false;
            };
            SheetAlignmentWindowOpen = true;
            window.Show();
        }

        private void HalfX() => AxisAction_1();
        private void HalfY() => AxisAction_2();
        private void HalfZ() => AxisAction_3();
        private void HalfA() => AxisAction_4();
        private void HalfB() => AxisAction_5();
        private void HalfC() => AxisAction_6();
        private void HalfU() => SendAxisAction(PMID.BtnHalfUId);
        private void HalfV() => SendAxisAction(PMID.BtnHalfVId);
        private void HalfW() => SendAxisAction(PMID.BtnHalfWId);
        private void GoToSafeZ() => SendAxisAction(PMID.BtnSafeZId);
        private void ZeroAllAxis() => UpdateControls();
        private void GBHDIGFFPFNHBBLNCCLHLKLPGIAHBCCPKHHD() => ZeroAction_X();
        private void BNEEBHDEOGGMFODBGLKMFNBLHAPGHLOLJGEA() => ZeroAction_Y();
        private void MCENKEPGPPEAECOIAGAOJLPHNIIMNNCKMFBF() => ZeroAction_Z();
        private void CNPIPLKNOPGEHLLIBDIEKKDMEJGMKPHHEMMK() => ZeroAction_A();
        private void KPDHLMPHLDNOBPDABLCJBFKDPLDBAJLNBPJP() => ZeroAction_B();
        private void KCCKLNHNFBCKDIBHKGEKOPPKEACGHLLLCOKM() => ZeroAction_C();
        private void PBPJBNGNGIEFIHNCNPHMBFBOKCDPCJNNPLAF() => ZeroAction_U();
        private void FDIBMNMLMIHJLENIINCOKKNJECPBFIPMKIFA() => ZeroAction_V();

        /// <summary>
        /// Presses an axis button that has no handler of its own, as the other axis buttons do.
        /// </summary>
        private void SendAxisAction(CompositeID id)
        {
            if (!BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.IsEnabled(id))
                return;
            BIFNGOMIHEDHMEDDDLMAPEHLEJFFGFANIEHN.SetValue(id, 1);
            LMCGGPBJFDEKJKMIDJJMBDOMCBKFOADICBNI.Raise(this, new EventArgs<ControlAction>(new ControlAction(id, 1, "", CMDModifiers.None)));
        }
    }
}
