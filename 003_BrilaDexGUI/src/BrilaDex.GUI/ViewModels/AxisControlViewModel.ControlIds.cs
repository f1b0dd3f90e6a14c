using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    public partial class AxisControlViewModel
    {
        // The axis control ids as this view model's piece creates them (new BtnHomeXID()): each equals the PMID id it names.
        private sealed class AxisAMachineDimID : CompositeID { public AxisAMachineDimID() : base(PMID.AxisMCoordAID.ControlType, PMID.AxisMCoordAID.IndexNumber, PMID.AxisMCoordAID.UnitConversionNecessary) { } }
        private sealed class AxisAWorkDimID : CompositeID { public AxisAWorkDimID() : base(PMID.AxisACoordID.ControlType, PMID.AxisACoordID.IndexNumber, PMID.AxisACoordID.UnitConversionNecessary) { } }
        private sealed class AxisAWorkOffsetID : CompositeID { public AxisAWorkOffsetID() : base(PMID.AxisWorkOffsetAID.ControlType, PMID.AxisWorkOffsetAID.IndexNumber, PMID.AxisWorkOffsetAID.UnitConversionNecessary) { } }
        private sealed class AxisBMachineDimID : CompositeID { public AxisBMachineDimID() : base(PMID.AxisMCoordBID.ControlType, PMID.AxisMCoordBID.IndexNumber, PMID.AxisMCoordBID.UnitConversionNecessary) { } }
        private sealed class AxisBWorkDimID : CompositeID { public AxisBWorkDimID() : base(PMID.AxisBCoordID.ControlType, PMID.AxisBCoordID.IndexNumber, PMID.AxisBCoordID.UnitConversionNecessary) { } }
        private sealed class AxisCMachineDimID : CompositeID { public AxisCMachineDimID() : base(PMID.AxisMCoordCID.ControlType, PMID.AxisMCoordCID.IndexNumber, PMID.AxisMCoordCID.UnitConversionNecessary) { } }
        private sealed class AxisCWorkDimID : CompositeID { public AxisCWorkDimID() : base(PMID.AxisCCoordID.ControlType, PMID.AxisCCoordID.IndexNumber, PMID.AxisCCoordID.UnitConversionNecessary) { } }
        private sealed class AxisUMachineDimID : CompositeID { public AxisUMachineDimID() : base(PMID.AxisMCoordUID.ControlType, PMID.AxisMCoordUID.IndexNumber, PMID.AxisMCoordUID.UnitConversionNecessary) { } }
        private sealed class AxisUWorkDimID : CompositeID { public AxisUWorkDimID() : base(PMID.AxisUCoordID.ControlType, PMID.AxisUCoordID.IndexNumber, PMID.AxisUCoordID.UnitConversionNecessary) { } }
        private sealed class AxisVMachineDimID : CompositeID { public AxisVMachineDimID() : base(PMID.AxisMCoordVID.ControlType, PMID.AxisMCoordVID.IndexNumber, PMID.AxisMCoordVID.UnitConversionNecessary) { } }
        private sealed class AxisVWorkDimID : CompositeID { public AxisVWorkDimID() : base(PMID.AxisVCoordID.ControlType, PMID.AxisVCoordID.IndexNumber, PMID.AxisVCoordID.UnitConversionNecessary) { } }
        private sealed class AxisWMachineDimID : CompositeID { public AxisWMachineDimID() : base(PMID.AxisMCoordWID.ControlType, PMID.AxisMCoordWID.IndexNumber, PMID.AxisMCoordWID.UnitConversionNecessary) { } }
        private sealed class AxisWWorkDimID : CompositeID { public AxisWWorkDimID() : base(PMID.AxisWCoordID.ControlType, PMID.AxisWCoordID.IndexNumber, PMID.AxisWCoordID.UnitConversionNecessary) { } }
        private sealed class AxisXMachineDimID : CompositeID { public AxisXMachineDimID() : base(PMID.AxisMCoordXID.ControlType, PMID.AxisMCoordXID.IndexNumber, PMID.AxisMCoordXID.UnitConversionNecessary) { } }
        private sealed class AxisXWorkDimID : CompositeID { public AxisXWorkDimID() : base(PMID.AxisXCoordID.ControlType, PMID.AxisXCoordID.IndexNumber, PMID.AxisXCoordID.UnitConversionNecessary) { } }
        private sealed class AxisXWorkOffsetID : CompositeID { public AxisXWorkOffsetID() : base(PMID.AxisWorkOffsetXID.ControlType, PMID.AxisWorkOffsetXID.IndexNumber, PMID.AxisWorkOffsetXID.UnitConversionNecessary) { } }
        private sealed class AxisYMachineDimID : CompositeID { public AxisYMachineDimID() : base(PMID.AxisMCoordYID.ControlType, PMID.AxisMCoordYID.IndexNumber, PMID.AxisMCoordYID.UnitConversionNecessary) { } }
        private sealed class AxisYWorkDimID : CompositeID { public AxisYWorkDimID() : base(PMID.AxisYCoordID.ControlType, PMID.AxisYCoordID.IndexNumber, PMID.AxisYCoordID.UnitConversionNecessary) { } }
        private sealed class AxisYWorkOffsetID : CompositeID { public AxisYWorkOffsetID() : base(PMID.AxisWorkOffsetYID.ControlType, PMID.AxisWorkOffsetYID.IndexNumber, PMID.AxisWorkOffsetYID.UnitConversionNecessary) { } }
        private sealed class AxisZMachineDimID : CompositeID { public AxisZMachineDimID() : base(PMID.AxisMCoordZID.ControlType, PMID.AxisMCoordZID.IndexNumber, PMID.AxisMCoordZID.UnitConversionNecessary) { } }
        private sealed class AxisZWorkDimID : CompositeID { public AxisZWorkDimID() : base(PMID.AxisZCoordID.ControlType, PMID.AxisZCoordID.IndexNumber, PMID.AxisZCoordID.UnitConversionNecessary) { } }
        private sealed class AxisZWorkOffsetID : CompositeID { public AxisZWorkOffsetID() : base(PMID.AxisWorkOffsetZID.ControlType, PMID.AxisWorkOffsetZID.IndexNumber, PMID.AxisWorkOffsetZID.UnitConversionNecessary) { } }
        private sealed class BtnHomeAID : CompositeID { public BtnHomeAID() : base(PMID.BtnHomeAID.ControlType, PMID.BtnHomeAID.IndexNumber, PMID.BtnHomeAID.UnitConversionNecessary) { } }
        private sealed class BtnHomeBID : CompositeID { public BtnHomeBID() : base(PMID.BtnHomeBID.ControlType, PMID.BtnHomeBID.IndexNumber, PMID.BtnHomeBID.UnitConversionNecessary) { } }
        private sealed class BtnHomeCID : CompositeID { public BtnHomeCID() : base(PMID.BtnHomeCID.ControlType, PMID.BtnHomeCID.IndexNumber, PMID.BtnHomeCID.UnitConversionNecessary) { } }
        private sealed class BtnHomeUID : CompositeID { public BtnHomeUID() : base(PMID.BtnHomeUID.ControlType, PMID.BtnHomeUID.IndexNumber, PMID.BtnHomeUID.UnitConversionNecessary) { } }
        private sealed class BtnHomeVID : CompositeID { public BtnHomeVID() : base(PMID.BtnHomeVID.ControlType, PMID.BtnHomeVID.IndexNumber, PMID.BtnHomeVID.UnitConversionNecessary) { } }
        private sealed class BtnHomeWID : CompositeID { public BtnHomeWID() : base(PMID.BtnHomeWID.ControlType, PMID.BtnHomeWID.IndexNumber, PMID.BtnHomeWID.UnitConversionNecessary) { } }
        private sealed class BtnHomeXID : CompositeID { public BtnHomeXID() : base(PMID.BtnHomeXID.ControlType, PMID.BtnHomeXID.IndexNumber, PMID.BtnHomeXID.UnitConversionNecessary) { } }
        private sealed class BtnHomeYID : CompositeID { public BtnHomeYID() : base(PMID.BtnHomeYID.ControlType, PMID.BtnHomeYID.IndexNumber, PMID.BtnHomeYID.UnitConversionNecessary) { } }
        private sealed class BtnHomeZID : CompositeID { public BtnHomeZID() : base(PMID.BtnHomeZID.ControlType, PMID.BtnHomeZID.IndexNumber, PMID.BtnHomeZID.UnitConversionNecessary) { } }
        private sealed class BtnHomingAndZeroID : CompositeID { public BtnHomingAndZeroID() : base(PMID.BtnHomingAndZeroID.ControlType, PMID.BtnHomingAndZeroID.IndexNumber, PMID.BtnHomingAndZeroID.UnitConversionNecessary) { } }
        private sealed class BtnHomingID : CompositeID { public BtnHomingID() : base(PMID.BtnHomingID.ControlType, PMID.BtnHomingID.IndexNumber, PMID.BtnHomingID.UnitConversionNecessary) { } }
        private sealed class BtnMCoordID : CompositeID { public BtnMCoordID() : base(PMID.BtnMCoordID.ControlType, PMID.BtnMCoordID.IndexNumber, PMID.BtnMCoordID.UnitConversionNecessary) { } }
        private sealed class BtnSoftLimitsID : CompositeID { public BtnSoftLimitsID() : base(PMID.BtnSoftLimitsID.ControlType, PMID.BtnSoftLimitsID.IndexNumber, PMID.BtnSoftLimitsID.UnitConversionNecessary) { } }
        private sealed class BtnZeroVID : CompositeID { public BtnZeroVID() : base(PMID.BtnZeroVID.ControlType, PMID.BtnZeroVID.IndexNumber, PMID.BtnZeroVID.UnitConversionNecessary) { } }
        private sealed class BtnZeroWID : CompositeID { public BtnZeroWID() : base(PMID.BtnZeroWID.ControlType, PMID.BtnZeroWID.IndexNumber, PMID.BtnZeroWID.UnitConversionNecessary) { } }
        private sealed class LedHomingAID : CompositeID { public LedHomingAID() : base(PMID.LEDHomingAStateID.ControlType, PMID.LEDHomingAStateID.IndexNumber, PMID.LEDHomingAStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingBID : CompositeID { public LedHomingBID() : base(PMID.LEDHomingBStateID.ControlType, PMID.LEDHomingBStateID.IndexNumber, PMID.LEDHomingBStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingCID : CompositeID { public LedHomingCID() : base(PMID.LEDHomingCStateID.ControlType, PMID.LEDHomingCStateID.IndexNumber, PMID.LEDHomingCStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingUID : CompositeID { public LedHomingUID() : base(PMID.LEDHomingUStateID.ControlType, PMID.LEDHomingUStateID.IndexNumber, PMID.LEDHomingUStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingVID : CompositeID { public LedHomingVID() : base(PMID.LEDHomingVStateID.ControlType, PMID.LEDHomingVStateID.IndexNumber, PMID.LEDHomingVStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingWID : CompositeID { public LedHomingWID() : base(PMID.LEDHomingWStateID.ControlType, PMID.LEDHomingWStateID.IndexNumber, PMID.LEDHomingWStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingXID : CompositeID { public LedHomingXID() : base(PMID.LEDHomingXStateID.ControlType, PMID.LEDHomingXStateID.IndexNumber, PMID.LEDHomingXStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingYID : CompositeID { public LedHomingYID() : base(PMID.LEDHomingYStateID.ControlType, PMID.LEDHomingYStateID.IndexNumber, PMID.LEDHomingYStateID.UnitConversionNecessary) { } }
        private sealed class LedHomingZID : CompositeID { public LedHomingZID() : base(PMID.LEDHomingZStateID.ControlType, PMID.LEDHomingZStateID.IndexNumber, PMID.LEDHomingZStateID.UnitConversionNecessary) { } }
    }
}
