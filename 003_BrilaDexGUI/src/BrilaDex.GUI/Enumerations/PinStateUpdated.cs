/*
 * Bit flags that mark which pin groups changed; All combines the three bits into 0x07.
 */
using System;

namespace BrilaDex.GUI.Enumerations
{
    [Flags]
    public enum PinStateUpdated : byte
    {
        None,
        InputPins = 0x01,
        OutputPins = 0x02,
        MotorPins = 0x04,
        All = InputPins | OutputPins | MotorPins
    }
}
