/*
 * Spindle modes; Unknown is set to -1, so Discrete takes zero.
 */
namespace BrilaDex.GUI.Models
{
    public enum SpindleMode
    {
        Unknown = -1,
        Discrete,
        Analog,
        StepDir,
    }
}
