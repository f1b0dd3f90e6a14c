using System;

namespace BrilaDex.GUI.Enumerations
{
    /// <summary>
    /// Every member is a distinct power of two so values combine. The long backing leaves room
    /// beyond the highest bit used, 2^29.
    /// </summary>
    [Flags]
    public enum UserControlVisibility : long
    {
        /// <summary>
        /// Reserved for hiding everything
        /// </summary>
        None = 0,
        /// <summary>
        /// Reserved for displaying the left panel
        /// </summary>
        LeftPanel = 1,
        /// <summary>
        /// Reserved for displaying the right panel
        /// </summary>
        RightPanel = 2,
        /// <summary>
        /// Reserved for displaying the top panel
        /// </summary>
        TopPanel = 4,
        /// <summary>
        /// Reserved for displaying the bottom panel
        /// </summary>
        BottomPanel = 8,
        /// <summary>
        /// Reserved for displaying the gcode control
        /// </summary>
        GCode = 16,
        /// <summary>
        /// Reserved for displaying the axis control
        /// </summary>
        Axes = 32,
        /// <summary>
        /// Reserved for displaying the jogging control
        /// </summary>
        Jogging = 64,
        /// <summary>
        /// Reserved for displaying the feed rate control
        /// </summary>
        FeedRate = 128,
        /// <summary>
        /// Reserved for displaying the rapid control
        /// </summary>
        RapidRate = 256,
        /// <summary>
        /// Reserved for displaying the probing control
        /// </summary>
        Probing = 512,
        /// <summary>
        /// Reserved for displaying the spindle controls
        /// </summary>
        Spindle = 1024,
        /// <summary>
        /// Reserved for displaying the tool control
        /// </summary>
        ToolInfo = 2048,
        /// <summary>
        /// Reserved for displaying the program control
        /// </summary>
        Program = 4096,
        /// <summary>
        /// Reserved for displaying the preview control
        /// </summary>
        Preview = 8192,
        /// <summary>
        /// Reserved for displaying the diag general information
        /// </summary>
        DiagGeneral = 16384,
        /// <summary>
        /// Reserved for displaying the diag coordinate system
        /// </summary>
        DiagCoord = 32768,
        /// <summary>
        /// Reserved for displaying the diag inputs
        /// </summary>
        DiagInputs = 65536,
        /// <summary>
        /// Reserved for displaying the diag outputs
        /// </summary>
        DiagOutputs = 131072,
        /// <summary>
        /// Reserved for displaying the diag motors
        /// </summary>
        DiagMotors = 262144,

        /// <summary>
        /// Workflow members continue the power-of-two sequence. A new member must take the next
        /// unused bit, e.g. 1073741824 (2^30) after UserMacroPanel.
        /// </summary>
        WorkflowControl = 524288,
        ArcVoltageControl = 1048576,
        PresetControl = 2097152,
        Preheat = 4194304,
        PreheatDealys = 8388608,
        Cutting = 16777216,
        CuttingDelays = 33554432,

        /// <summary>
        /// This is a standalone bit, not tied to any panel flag.
        /// </summary>
        ServerMessage = 67108864,

        /// <summary>
        /// The two-column variants are separate bits from LeftPanel and RightPanel, so a panel flag
        /// and its two-column flag can be set together.
        /// </summary>
        LeftPanelTwoColumns = 134217728,
        RightPanelTwoColumns = 268435456,

        /// <summary>
        /// This is the highest bit currently assigned; duplicating a value would make two members
        /// indistinguishable.
        /// </summary>
        UserMacroPanel = 536870912,
    }
}
