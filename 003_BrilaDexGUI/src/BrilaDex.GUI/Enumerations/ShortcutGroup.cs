/*
 * Gives each shortcut group its own bit, so several groups combine into one uint mask.
 */
using System;

namespace BrilaDex.GUI.Enumerations
{
    [Flags]
    public enum ShortcutGroup : uint
    {
        /// <summary>
        /// Zero sets no bit; Machine | GCode gives 5.
        /// </summary>
        None = 0,
        Machine = 1,
        File = 1 << 1,
        GCode = 1 << 2,
        Axis = 1 << 3,
        Preview = 1 << 4,
        Jogging = 1 << 5,
        FeedRate = 1 << 6,
        RapidRate = 1 << 7,
        Spindle = 1 << 8,
        Probing = 1 << 9,
        PlasmaWorkflow = 1 << 10,
        OxyfuelWorkflow = 1 << 11,
        Macro = 1 << 12,
    }
}
