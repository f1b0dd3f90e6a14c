/*
 * Exposes identifier values held by PMID through parameterless static accessors on PmControls,
 * each returning one PMID member, unchanged, typed as object. The accessors keep no state of their
 * own and need no order of calls, so any of them can be called at any time and as often as needed.
 * PMID stays the one place where the values are defined, and this class only passes them on. Most
 * groups repeat one pattern across the nine axis letters X, Y, Z, A, B, C, U, V and W. Adding an
 * axis therefore means one new accessor per group here plus a matching member in PMID. Being
 * internal, the accessors are reachable only from code in the same assembly.
 */
namespace BrilaDex.GUI.Core
{
    using BrilaDex.GUI.Shared.Models;

    public sealed partial class PmControls
    {
        /// <summary>
        /// The return type is object. If PMID declares these members as a value type, each call
        /// boxes the value into a new object, so callers comparing two results should use Equals:
        /// == on object compares references and would report two boxes of the same value as
        /// different. The home getters here cover only C, U, V and W, unlike most later groups,
        /// which span all nine letters.
        /// </summary>
        internal static object GetBtnHomeCID()
        {
            return PMID.BtnHomeCID;
        }

        internal static object GetBtnHomeUID()
        {
            return PMID.BtnHomeUID;
        }

        internal static object GetBtnHomeVID()
        {
            return PMID.BtnHomeVID;
        }

        internal static object GetBtnHomeWID()
        {
            return PMID.BtnHomeWID;
        }

        /// <summary>
        /// BtnHomingID and BtnSoftLimitsID carry no axis letter, so each stands for a single
        /// identifier rather than one per axis. Treat them as separate from the per-axis home
        /// getters above when renaming or regrouping.
        /// </summary>
        internal static object GetBtnHomingID()
        {
            return PMID.BtnHomingID;
        }

        internal static object GetBtnSoftLimitsID()
        {
            return PMID.BtnSoftLimitsID;
        }

        /// <summary>
        /// These three alignment identifiers form a first, second and clear set. Code that relies
        /// on one of them should keep its PMID name in step with the other two.
        /// </summary>
        internal static object GetBtnFirstAlignmentPositionId()
        {
            return PMID.BtnFirstAlignmentPositionId;
        }

        internal static object GetBtnSecondAlignmentPositionId()
        {
            return PMID.BtnSecondAlignmentPositionId;
        }

        internal static object GetBtnClearAlignmentId()
        {
            return PMID.BtnClearAlignmentId;
        }

        /// <summary>
        /// The Half getters run X, Y, Z, A, B, C, U, V, W. Every nine-member group below follows
        /// that same letter order, so keeping it makes the groups easy to compare line by line.
        /// </summary>
        internal static object GetBtnHalfXId()
        {
            return PMID.BtnHalfXId;
        }

        internal static object GetBtnHalfYId()
        {
            return PMID.BtnHalfYId;
        }

        internal static object GetBtnHalfZId()
        {
            return PMID.BtnHalfZId;
        }

        internal static object GetBtnHalfAId()
        {
            return PMID.BtnHalfAId;
        }

        internal static object GetBtnHalfBId()
        {
            return PMID.BtnHalfBId;
        }

        internal static object GetBtnHalfCId()
        {
            return PMID.BtnHalfCId;
        }

        internal static object GetBtnHalfUId()
        {
            return PMID.BtnHalfUId;
        }

        internal static object GetBtnHalfVId()
        {
            return PMID.BtnHalfVId;
        }

        internal static object GetBtnHalfWId()
        {
            return PMID.BtnHalfWId;
        }

        /// <summary>
        /// Homing state getters follow the same nine-letter order with the letter set between
        /// LEDHoming and State. A search for one axis across groups therefore has to allow for the
        /// letter sitting in different spots within the names.
        /// </summary>
        internal static object GetLEDHomingXStateID()
        {
            return PMID.LEDHomingXStateID;
        }

        internal static object GetLEDHomingYStateID()
        {
            return PMID.LEDHomingYStateID;
        }

        internal static object GetLEDHomingZStateID()
        {
            return PMID.LEDHomingZStateID;
        }

        internal static object GetLEDHomingAStateID()
        {
            return PMID.LEDHomingAStateID;
        }

        internal static object GetLEDHomingBStateID()
        {
            return PMID.LEDHomingBStateID;
        }

        internal static object GetLEDHomingCStateID()
        {
            return PMID.LEDHomingCStateID;
        }

        internal static object GetLEDHomingUStateID()
        {
            return PMID.LEDHomingUStateID;
        }

        internal static object GetLEDHomingVStateID()
        {
            return PMID.LEDHomingVStateID;
        }

        internal static object GetLEDHomingWStateID()
        {
            return PMID.LEDHomingWStateID;
        }

        /// <summary>
        /// Coordinate getters place the letter before Coord, as in AxisXCoordID. The MCoord group
        /// that follows places it after, as in AxisMCoordXID, so a pattern such as Axis?Coord
        /// matches only this first group.
        /// </summary>
        internal static object GetAxisXCoordID()
        {
            return PMID.AxisXCoordID;
        }

        internal static object GetAxisYCoordID()
        {
            return PMID.AxisYCoordID;
        }

        internal static object GetAxisZCoordID()
        {
            return PMID.AxisZCoordID;
        }

        internal static object GetAxisACoordID()
        {
            return PMID.AxisACoordID;
        }

        internal static object GetAxisBCoordID()
        {
            return PMID.AxisBCoordID;
        }

        internal static object GetAxisCCoordID()
        {
            return PMID.AxisCCoordID;
        }

        internal static object GetAxisUCoordID()
        {
            return PMID.AxisUCoordID;
        }

        internal static object GetAxisVCoordID()
        {
            return PMID.AxisVCoordID;
        }

        internal static object GetAxisWCoordID()
        {
            return PMID.AxisWCoordID;
        }

        /// <summary>
        /// The MCoord group keeps the nine-letter order with the letter at the end of the name.
        /// Apart from that naming difference, each accessor works exactly like the ones in the
        /// group above.
        /// </summary>
        internal static object GetAxisMCoordXID()
        {
            return PMID.AxisMCoordXID;
        }

        internal static object GetAxisMCoordYID()
        {
            return PMID.AxisMCoordYID;
        }

        internal static object GetAxisMCoordZID()
        {
            return PMID.AxisMCoordZID;
        }

        internal static object GetAxisMCoordAID()
        {
            return PMID.AxisMCoordAID;
        }

        internal static object GetAxisMCoordBID()
        {
            return PMID.AxisMCoordBID;
        }

        internal static object GetAxisMCoordCID()
        {
            return PMID.AxisMCoordCID;
        }

        internal static object GetAxisMCoordUID()
        {
            return PMID.AxisMCoordUID;
        }

        internal static object GetAxisMCoordVID()
        {
            return PMID.AxisMCoordVID;
        }

        internal static object GetAxisMCoordWID()
        {
            return PMID.AxisMCoordWID;
        }

        /// <summary>
        /// Work offset getters are the first of three offset groups, each nine long. The other two
        /// are G92 and tool offsets, and all three share the letter-last naming.
        /// </summary>
        internal static object GetAxisWorkOffsetXID()
        {
            return PMID.AxisWorkOffsetXID;
        }

        internal static object GetAxisWorkOffsetYID()
        {
            return PMID.AxisWorkOffsetYID;
        }

        internal static object GetAxisWorkOffsetZID()
        {
            return PMID.AxisWorkOffsetZID;
        }

        internal static object GetAxisWorkOffsetAID()
        {
            return PMID.AxisWorkOffsetAID;
        }

        internal static object GetAxisWorkOffsetBID()
        {
            return PMID.AxisWorkOffsetBID;
        }

        internal static object GetAxisWorkOffsetCID()
        {
            return PMID.AxisWorkOffsetCID;
        }

        internal static object GetAxisWorkOffsetUID()
        {
            return PMID.AxisWorkOffsetUID;
        }

        internal static object GetAxisWorkOffsetVID()
        {
            return PMID.AxisWorkOffsetVID;
        }

        internal static object GetAxisWorkOffsetWID()
        {
            return PMID.AxisWorkOffsetWID;
        }

        /// <summary>
        /// G92 offset getters mirror the work offset group one for one. Adding an axis to one
        /// offset group without the others leaves the groups with different lengths.
        /// </summary>
        internal static object GetAxisG92OffsetXID()
        {
            return PMID.AxisG92OffsetXID;
        }

        internal static object GetAxisG92OffsetYID()
        {
            return PMID.AxisG92OffsetYID;
        }

        internal static object GetAxisG92OffsetZID()
        {
            return PMID.AxisG92OffsetZID;
        }

        internal static object GetAxisG92OffsetAID()
        {
            return PMID.AxisG92OffsetAID;
        }

        internal static object GetAxisG92OffsetBID()
        {
            return PMID.AxisG92OffsetBID;
        }

        internal static object GetAxisG92OffsetCID()
        {
            return PMID.AxisG92OffsetCID;
        }

        internal static object GetAxisG92OffsetUID()
        {
            return PMID.AxisG92OffsetUID;
        }

        internal static object GetAxisG92OffsetVID()
        {
            return PMID.AxisG92OffsetVID;
        }

        internal static object GetAxisG92OffsetWID()
        {
            return PMID.AxisG92OffsetWID;
        }

        /// <summary>
        /// Tool offset getters complete the third offset group of nine. Each one still returns its
        /// PMID member unchanged, with no lookup or conversion in between.
        /// </summary>
        internal static object GetAxisToolOffsetXID()
        {
            return PMID.AxisToolOffsetXID;
        }

        internal static object GetAxisToolOffsetYID()
        {
            return PMID.AxisToolOffsetYID;
        }

        internal static object GetAxisToolOffsetZID()
        {
            return PMID.AxisToolOffsetZID;
        }

        internal static object GetAxisToolOffsetAID()
        {
            return PMID.AxisToolOffsetAID;
        }

        internal static object GetAxisToolOffsetBID()
        {
            return PMID.AxisToolOffsetBID;
        }

        internal static object GetAxisToolOffsetCID()
        {
            return PMID.AxisToolOffsetCID;
        }

        internal static object GetAxisToolOffsetUID()
        {
            return PMID.AxisToolOffsetUID;
        }

        internal static object GetAxisToolOffsetVID()
        {
            return PMID.AxisToolOffsetVID;
        }

        internal static object GetAxisToolOffsetWID()
        {
            return PMID.AxisToolOffsetWID;
        }

        /// <summary>
        /// This is the single rotation identifier, naming X and Y together rather than one per
        /// axis. It sits outside the nine-letter groups, so code looping over axis letters will not
        /// reach it.
        /// </summary>
        internal static object GetAxisXandYRotationId()
        {
            return PMID.AxisXandYRotationId;
        }

        /// <summary>
        /// Soft limit getters come in Minus then Plus pairs for each of the nine letters, 18
        /// accessors in all. Every name ends in Wrk before the Id suffix, and the accessor names
        /// copy the PMID member names exactly.
        /// </summary>
        internal static object GetAxisSoftLimitXMinusWrkId()
        {
            return PMID.AxisSoftLimitXMinusWrkId;
        }

        internal static object GetAxisSoftLimitXPlusWrkId()
        {
            return PMID.AxisSoftLimitXPlusWrkId;
        }

        internal static object GetAxisSoftLimitYMinusWrkId()
        {
            return PMID.AxisSoftLimitYMinusWrkId;
        }

        internal static object GetAxisSoftLimitYPlusWrkId()
        {
            return PMID.AxisSoftLimitYPlusWrkId;
        }

        /// <summary>
        /// The Z pair continues the Minus-then-Plus order. Keeping each pair adjacent lets a reader
        /// check at a glance that both bounds exist for an axis.
        /// </summary>
        internal static object GetAxisSoftLimitZMinusWrkId()
        {
            return PMID.AxisSoftLimitZMinusWrkId;
        }

        internal static object GetAxisSoftLimitZPlusWrkId()
        {
            return PMID.AxisSoftLimitZPlusWrkId;
        }

        internal static object GetAxisSoftLimitAMinusWrkId()
        {
            return PMID.AxisSoftLimitAMinusWrkId;
        }

        internal static object GetAxisSoftLimitAPlusWrkId()
        {
            return PMID.AxisSoftLimitAPlusWrkId;
        }

        internal static object GetAxisSoftLimitBMinusWrkId()
        {
            return PMID.AxisSoftLimitBMinusWrkId;
        }

        internal static object GetAxisSoftLimitBPlusWrkId()
        {
            return PMID.AxisSoftLimitBPlusWrkId;
        }

        /// <summary>
        /// The C, U, V and W pairs that follow complete the 18 soft limit accessors. They use the
        /// same Minus-then-Plus order as the pairs before them.
        /// </summary>
        internal static object GetAxisSoftLimitCMinusWrkId()
        {
            return PMID.AxisSoftLimitCMinusWrkId;
        }

        internal static object GetAxisSoftLimitCPlusWrkId()
        {
            return PMID.AxisSoftLimitCPlusWrkId;
        }

        internal static object GetAxisSoftLimitUMinusWrkId()
        {
            return PMID.AxisSoftLimitUMinusWrkId;
        }

        internal static object GetAxisSoftLimitUPlusWrkId()
        {
            return PMID.AxisSoftLimitUPlusWrkId;
        }

        internal static object GetAxisSoftLimitVMinusWrkId()
        {
            return PMID.AxisSoftLimitVMinusWrkId;
        }

        internal static object GetAxisSoftLimitVPlusWrkId()
        {
            return PMID.AxisSoftLimitVPlusWrkId;
        }

        internal static object GetAxisSoftLimitWMinusWrkId()
        {
            return PMID.AxisSoftLimitWMinusWrkId;
        }

        internal static object GetAxisSoftLimitWPlusWrkId()
        {
            return PMID.AxisSoftLimitWPlusWrkId;
        }

        /// <summary>
        /// Model axis getters give one identifier per letter, in the same nine-letter order as the
        /// groups above. The letter sits between ModelAxis and Id.
        /// </summary>
        internal static object GetModelAxisXId()
        {
            return PMID.ModelAxisXId;
        }

        internal static object GetModelAxisYId()
        {
            return PMID.ModelAxisYId;
        }

        internal static object GetModelAxisZId()
        {
            return PMID.ModelAxisZId;
        }

        internal static object GetModelAxisAId()
        {
            return PMID.ModelAxisAId;
        }

        internal static object GetModelAxisBId()
        {
            return PMID.ModelAxisBId;
        }

        internal static object GetModelAxisCId()
        {
            return PMID.ModelAxisCId;
        }

        internal static object GetModelAxisUId()
        {
            return PMID.ModelAxisUId;
        }

        internal static object GetModelAxisVId()
        {
            return PMID.ModelAxisVId;
        }

        internal static object GetModelAxisWId()
        {
            return PMID.ModelAxisWId;
        }

        /// <summary>
        /// The confirmation and rejection getters are a matched pair not tied to any axis. Renaming
        /// one in PMID means renaming its accessor here too, because each accessor refers to the
        /// PMID member by name.
        /// </summary>
        internal static object GetBtnGenericActionConfirmationId()
        {
            return PMID.BtnGenericActionConfirmationId;
        }

        internal static object GetBtnGenericActionRejectionId()
        {
            return PMID.BtnGenericActionRejectionId;
        }

        /// <summary>
        /// The start, stop and enable getters carry no axis letter and return one identifier each,
        /// with nothing connecting them beyond the shared Machine prefix.
        /// </summary>
        internal static object GetBtnMachineStartID()
        {
            return PMID.BtnMachineStartID;
        }

        internal static object GetBtnMachineStopID()
        {
            return PMID.BtnMachineStopID;
        }

        internal static object GetBtnMachineEnableID()
        {
            return PMID.BtnMachineEnableID;
        }

        /// <summary>
        /// BtnSafeZId names only Z and has no counterpart for other letters, so it is not part of
        /// any nine-letter group.
        /// </summary>
        internal static object GetBtnSafeZId()
        {
            return PMID.BtnSafeZId;
        }

        /// <summary>
        /// The status and profile getters have no Btn or LED prefix, unlike the accessors around
        /// them. They still return their PMID members unchanged.
        /// </summary>
        internal static object GetCurrentStatusID()
        {
            return PMID.CurrentStatusID;
        }

        internal static object GetCurrentProfileID()
        {
            return PMID.CurrentProfileID;
        }

        /// <summary>
        /// BtnJogZeroID carries no axis letter. It stands apart from the Minus and Plus jog pairs
        /// that follow.
        /// </summary>
        internal static object GetBtnJogZeroID()
        {
            return PMID.BtnJogZeroID;
        }

        /// <summary>
        /// Jog getters come in Minus then Plus pairs per letter, matching the soft limit layout but
        /// with the letter before the sign, as in BtnJogXMinusID.
        /// </summary>
        internal static object GetBtnJogXMinusID()
        {
            return PMID.BtnJogXMinusID;
        }

        internal static object GetBtnJogXPlusID()
        {
            return PMID.BtnJogXPlusID;
        }

        internal static object GetBtnJogYMinusID()
        {
            return PMID.BtnJogYMinusID;
        }

        internal static object GetBtnJogYPlusID()
        {
            return PMID.BtnJogYPlusID;
        }

        internal static object GetBtnJogZMinusID()
        {
            return PMID.BtnJogZMinusID;
        }

        internal static object GetBtnJogZPlusID()
        {
            return PMID.BtnJogZPlusID;
        }

        internal static object GetBtnJogAMinusID()
        {
            return PMID.BtnJogAMinusID;
        }

        internal static object GetBtnJogAPlusID()
        {
            return PMID.BtnJogAPlusID;
        }

        internal static object GetBtnJogBMinusID()
        {
            return PMID.BtnJogBMinusID;
        }

        internal static object GetBtnJogBPlusID()
        {
            return PMID.BtnJogBPlusID;
        }

        internal static object GetBtnJogCMinusID()
        {
            return PMID.BtnJogCMinusID;
        }

        internal static object GetBtnJogCPlusID()
        {
            return PMID.BtnJogCPlusID;
        }

        /// <summary>
        /// The U, V and W jog pairs complete the 18 per-axis jog accessors. They keep the same
        /// Minus-then-Plus order as the earlier pairs.
        /// </summary>
        internal static object GetBtnJogUMinusID()
        {
            return PMID.BtnJogUMinusID;
        }

        internal static object GetBtnJogUPlusID()
        {
            return PMID.BtnJogUPlusID;
        }

        internal static object GetBtnJogVMinusID()
        {
            return PMID.BtnJogVMinusID;
        }

        internal static object GetBtnJogVPlusID()
        {
            return PMID.BtnJogVPlusID;
        }

        internal static object GetBtnJogWMinusID()
        {
            return PMID.BtnJogWMinusID;
        }

        internal static object GetBtnJogWPlusID()
        {
            return PMID.BtnJogWPlusID;
        }

        /// <summary>
        /// BtnJRMinusID follows the jog naming without a nine-letter series behind it. This class
        /// gives it no matching Plus accessor.
        /// </summary>
        internal static object GetBtnJRMinusID()
        {
            return PMID.BtnJRMinusID;
        }
    }
}
