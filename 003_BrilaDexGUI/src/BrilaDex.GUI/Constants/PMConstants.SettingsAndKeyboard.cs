using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// The PMConstants members the settings, controls store and keyboard read and no piece holds.
    /// </summary>
    public static partial class PMConstants
    {
        public static string XmlVersion => "1.0";

        public static string DefaultEncoding => "utf-8";

        /// <summary>
        /// Culture numbers are written in to the settings files.
        /// </summary>
        public static CultureInfo Culture => CultureInfo.InvariantCulture;

        /// <summary>
        /// Decimals a distance is rounded to.
        /// </summary>
        public static int DistancePrecision => 6;

        public static int InterpreterPrecision => 6;

        /// <summary>
        /// Tags of the connection field of a device descriptor.
        /// </summary>
        public const string UsbConnectionTag = "USB";

        public const string NetConnectionTag = "NET";

        public const string UnknownConnectionTag = "UNKNOWN";

        // Names of the ConfigMotor properties, as raised on change.
        public static string PN_MOTOR_ID => nameof(ConfigMotor.MotorID);
        public static string PN_MOTOR_NAME => nameof(ConfigMotor.MotorName);
        public static string PN_MAPPED_TO_AXIS => nameof(ConfigMotor.MappedToAxis);
        public static string PN_HOME_PIN => nameof(ConfigMotor.HomePin);
        public static string PN_LIMIT_HIGH_PIN => nameof(ConfigMotor.LimitHighPin);
        public static string PN_LIMIT_LOW_PIN => nameof(ConfigMotor.LimitLowPin);
        public static string PN_ENABLE_PIN => nameof(ConfigMotor.EnablePin);
        public static string PN_STEP_PIN => nameof(ConfigMotor.StepPin);
        public static string PN_DIR_PIN => nameof(ConfigMotor.DirPin);

        /// <summary>
        /// Keyboard shortcuts of a new installation: jogging on the arrow and page keys, start and stop.
        /// A Threshold gesture sends its control 1 on key down and 0 on key up.
        /// </summary>
        public static Dictionary<CompositeID, KeyboardShortcutInfo> DefaultKeyboardShortcuts => new Dictionary<CompositeID, KeyboardShortcutInfo>
        {
            { PMID.BtnJogXMinusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.Left, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnJogXPlusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.Right, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnJogYPlusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.Up, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnJogYMinusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.Down, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnJogZPlusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.PageUp, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnJogZMinusID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.PageDown, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnMachineStartID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.F5, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) },
            { PMID.BtnMachineStopID, new KeyboardShortcutInfo(new AnyKeyGesture(Key.Space, ModifierKeys.None, ShortcutActionType.Threshold), ModuleType.All) }
        };
    }
}

namespace BrilaDex.GUI.Constants
{
    public static partial class PMConstants
    {
        /// <summary>
        /// Log line of the plug-in service's address.
        /// </summary>
        public static string PluginServePortMessageTemplate => "Plug-in service listening at {0}";
    }
}
