/*
 * Byte-backed parameter group kinds; Unknown is zero, so an unset value reads Unknown.
 */
namespace BrilaDex.GUI.Models
{
    public enum ParamGroup : byte
    {
        Unknown,
        WorkPlane,
        LengthUnit,
        CutterRadius,
        CoordSystem,
        PathMode,
        ModalMotionMode,
        LinePositionMode,
        ArcPositionMode,
    }
}
