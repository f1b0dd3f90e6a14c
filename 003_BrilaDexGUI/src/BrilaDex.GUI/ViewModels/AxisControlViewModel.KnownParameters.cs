using System;
using System.Collections.Generic;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.ViewModels
{
    /// <summary>
    /// The services and controls AxisControlViewModel.Offsets.cs names: its keyboard
    /// commands and the offsets it shows.
    /// </summary>
    public partial class AxisControlViewModel
    {
        ClientVisualState _visualState;
        KeyboardManager _keyboardService;

        private void PositionsUpdated(object sender, EventArgs<HashSet<CompositeID>> e) => On_ControlsUpdated(sender, e);

        /// <summary>
        /// A control shown by a property: the control's id where a value is read, the property's name where it is raised.
        /// </summary>
        private sealed class KnownParameter
        {
            private readonly CompositeID _id;
            private readonly string _propertyName;

            public KnownParameter(CompositeID id, string propertyName)
            {
                _id = id;
                _propertyName = propertyName;
            }

            public static implicit operator CompositeID(KnownParameter parameter) => parameter._id;

            public static implicit operator string(KnownParameter parameter) => parameter._propertyName;
        }

        /// <summary>
        /// The axis controls under the names of the Library piece.
        /// </summary>
        private static class KnownParameters
        {
            public static CompositeID Axis_X_ZERO => PMID.BtnZeroXID;
            public static CompositeID Axis_Y_ZERO => PMID.BtnZeroYID;
            public static CompositeID Axis_Z_ZERO => PMID.BtnZeroZID;
            public static CompositeID Axis_A_ZERO => PMID.BtnZeroAID;
            public static CompositeID Axis_B_ZERO => PMID.BtnZeroBID;
            public static CompositeID Axis_C_ZERO => PMID.BtnZeroCID;
            public static CompositeID Axis_U_ZERO => PMID.BtnZeroUID;
            public static CompositeID Axis_V_ZERO => PMID.BtnZeroVID;
            public static CompositeID Axis_W_ZERO => PMID.BtnZeroWID;
            public static CompositeID Axis_ALL_ZERO => PMID.BtnZeroAllAxesID;
            public static CompositeID Axis_ALL_HomeAndZero => PMID.BtnHomingAndZeroID;
            public static CompositeID Axis_X_Homing => PMID.BtnHomeXID;
            public static CompositeID Axis_Y_Homing => PMID.BtnHomeYID;
            public static CompositeID Axis_Z_Homing => PMID.BtnHomeZID;
            public static CompositeID Axis_A_Homing => PMID.BtnHomeAID;
            public static CompositeID Axis_B_Homing => PMID.BtnHomeBID;
            public static CompositeID Axis_C_Homing => PMID.BtnHomeCID;
            public static CompositeID Axis_U_Homing => PMID.BtnHomeUID;
            public static CompositeID Axis_V_Homing => PMID.BtnHomeVID;
            public static CompositeID Axis_W_Homing => PMID.BtnHomeWID;
            public static CompositeID Axis_ALL_Homing => PMID.BtnHomingID;
            public static CompositeID Axis_ALL_ToMachineCoord => PMID.BtnMCoordID;
            public static CompositeID Axis_ALL_EnableDisableSoftLimits => PMID.BtnSoftLimitsID;
            public static CompositeID Axis_Z_SafeZ => PMID.BtnSafeZId;
            public static CompositeID Axis_X_HALF => PMID.BtnHalfXId;
            public static CompositeID Axis_Y_HALF => PMID.BtnHalfYId;
            public static CompositeID Axis_Z_HALF => PMID.BtnHalfZId;
            public static CompositeID Axis_A_HALF => PMID.BtnHalfAId;
            public static CompositeID Axis_B_HALF => PMID.BtnHalfBId;
            public static CompositeID Axis_C_HALF => PMID.BtnHalfCId;
            public static CompositeID Axis_U_HALF => PMID.BtnHalfUId;
            public static CompositeID Axis_V_HALF => PMID.BtnHalfVId;
            public static CompositeID Axis_W_HALF => PMID.BtnHalfWId;

            public static CompositeID Axis_B_WorkDistance => PMID.AxisWorkOffsetBID;
            public static CompositeID Axis_C_WorkDistance => PMID.AxisWorkOffsetCID;
            public static CompositeID Axis_U_WorkDistance => PMID.AxisWorkOffsetUID;
            public static CompositeID Axis_V_WorkDistance => PMID.AxisWorkOffsetVID;
            public static CompositeID Axis_W_WorkDistance => PMID.AxisWorkOffsetWID;

            public static CompositeID Axis_X_g92 => PMID.AxisG92OffsetXID;
            public static CompositeID Axis_Y_g92 => PMID.AxisG92OffsetYID;
            public static CompositeID Axis_Z_g92 => PMID.AxisG92OffsetZID;
            public static CompositeID Axis_A_g92 => PMID.AxisG92OffsetAID;
            public static CompositeID Axis_B_g92 => PMID.AxisG92OffsetBID;
            public static CompositeID Axis_C_g92 => PMID.AxisG92OffsetCID;
            public static CompositeID Axis_U_g92 => PMID.AxisG92OffsetUID;
            public static CompositeID Axis_V_g92 => PMID.AxisG92OffsetVID;
            public static CompositeID Axis_W_g92 => PMID.AxisG92OffsetWID;

            public static CompositeID Axis_X_ToolOffset => PMID.AxisToolOffsetXID;
            public static CompositeID Axis_Y_ToolOffset => PMID.AxisToolOffsetYID;
            public static CompositeID Axis_Z_ToolOffset => PMID.AxisToolOffsetZID;
            public static CompositeID Axis_A_ToolOffset => PMID.AxisToolOffsetAID;
            public static CompositeID Axis_B_ToolOffset => PMID.AxisToolOffsetBID;
            public static CompositeID Axis_C_ToolOffset => PMID.AxisToolOffsetCID;
            public static CompositeID Axis_U_ToolOffset => PMID.AxisToolOffsetUID;
            public static CompositeID Axis_V_ToolOffset => PMID.AxisToolOffsetVID;
            public static CompositeID Axis_W_ToolOffset => PMID.AxisToolOffsetWID;

            public static CompositeID Axis_Z_startPointPlane => PMID.ZStartPointPlaneID;
            public static CompositeID Axis_Z_startPointFeeder => PMID.ZStartPointFeederID;

            /// <summary>
            /// The sheet's rotation (two-point alignment), shown by CoordinateSystemIsRotated.
            /// </summary>
            public static KnownParameter Axis_CoordinateSource { get; } = new KnownParameter(PMID.AxisXandYRotationId, nameof(CoordinateSystemIsRotated));
        }
    }
}
