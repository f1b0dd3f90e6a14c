using System;

namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Modifiers byte of a command packet
    /// </summary>
    [Flags]
    public enum CMDModifiers : byte
    {
        None = 0,
        NONE = None,
        Default = None,
        Shift = 1,
        Control = 2,
        Alternate = 4,
        NoValueModification = 8
    }
}
