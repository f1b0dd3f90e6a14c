/*
 * Gathers the pendant plugin's shared settings in one static class: numeric limits, polling
 * intervals, dead zones, labels, and the default lists and lookup tables that turn each input
 * source's native buttons, axes and switches into common PendantControl values. Scalar settings
 * are compile-time constants, so assemblies that use them copy the values in when they are built.
 * List, set and image members are getters that build a fresh collection on every read. The device
 * mapping tables are static fields, created once when the class is first used and shared by every
 * reader.
 */
namespace BrilaDex.Plugins.Pendant.Constants
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Media.Imaging;
  using GUI.Shared.Models;
  using Models;
  using XHCModule;
  using XInputModule;

  /// <summary>
  /// Apart from the mapping dictionaries, every member is either a constant or rebuilt per call, so
  /// readers need no setup step before using it.
  /// </summary>
  public static class PluginConstants
  {
    public const string PluginLabel = "PendantSupport";

    // For small font mode (resolution is smaller than 1920x1080 (actually it's lower than 1440x900).
    public const double MaxWindowHeightSmallFont = 900.0;
    public const double MaxWindowWidthSmallFont  = 1300.0;

    public const double DefaultFontSize = 12.0;
    public const double LargeFontSize   = 16.0;

    public const string FallbackThemeId = "DarkMatter";

    public const string NoDataLabel = "No data available";

    /// <summary>
    /// Matches the four Modifier entries in DefaultModifiers and DefaultChangeRates; changing the
    /// count without those lists leaves the defaults out of step.
    /// </summary>
    public const int    ModifierButtonsCount       = 4;
    /// <summary>
    /// The three shortcut indices place the function at 0, the main button at 1 and modifiers from
    /// 2; if the modifiers run consecutively, ModifierButtonsCount of 4 puts them at indices 2
    /// through 5.
    /// </summary>
    public const int    ShortcutModifiersStartIndex = 2;
    public const int    ShortcutMainButtonIndex     = 1;
    public const int    ShortcutFunctionIndex       = 0;

    /// <summary>
    /// DefaultDoubleValue equals DefaultAxisMinValue (-1.0), so on an axis range it cannot be told
    /// apart from the minimum.
    /// </summary>
    public const int    DefaultIntValue         = -1;
    public const double DefaultDoubleValue      = -1.0;
    /// <summary>
    /// Lies a quarter of the way from FloatFalseValue (0) to FloatTrueValue (1).
    /// </summary>
    public const float  MinFloatValueForTrue    = 0.25f;
    public const float  FloatFalseValue         = 0.0f;
    public const float  FloatTrueValue          = 1.0f;
    /// <summary>
    /// Stored as short; 20000 fits within the signed 16-bit range of -32768 to 32767 that XInput
    /// stick values use.
    /// </summary>
    public const short  XInputLeftThumbDeadZone = 20000;
    /// <summary>
    /// Defined from the left value, so editing XInputLeftThumbDeadZone moves both sticks' dead zone
    /// together.
    /// </summary>
    public const short  XInputRightThumbDeadZone= XInputLeftThumbDeadZone;
    /// <summary>
    /// Much smaller than the stick dead zones because XInput triggers report a byte from 0 to 255
    /// rather than a 16-bit value.
    /// </summary>
    public const short  XInputTriggerDeadZone   = 30;

    /// <summary>
    /// Shared vendor value used by both entries of ShuttleDevices.
    /// </summary>
    public const int    XHCVendorID         = 0x10CE;
    /// <summary>
    /// Tolerance for comparing doubles: values closer than 0.000001 count as equal, so 0.1 + 0.2
    /// versus 0.3, which differ by about 5.6e-17, pass as the same.
    /// </summary>
    public const double MinDoubleValueDifference = 1e-6;

    /// <summary>
    /// All four multipliers are below 1, so anything scaled by them stays smaller than its
    /// reference; a reference height of 900 gives 540 with the small set and 720 with the normal
    /// set.
    /// </summary>
    public const float SmallChildWindowHeightMultiplier = 0.6f;
    public const float SmallChildWindowWidthMultiplier  = 0.5f;
    public const float NormalChildWindowHeightMultiplier = 0.8f;
    public const float NormalChildWindowWidthMultiplier  = 0.9f;

    /// <summary>
    /// The polling, search and timeout values are plain integers that must share a unit; if a
    /// search retries every 1000 until the 30000 timeout, it gets about 30 attempts.
    /// </summary>
    public const int XInputStatePollingInterval = 100;
    public const int ObneVikPollingInterval   = 100;
    public const int ObneVikSearchInterval    = 1000;
    public const int ObneVikSearchTimeOut     = 30000;

    /// <summary>
    /// Axes default to the -1 to 1 range and percentages to 0 to 100.
    /// </summary>
    public const double DefaultAxisMinValue         = -1.0;
    public const double DefaultAxisMaxValue         = 1.0;
    public const double DefaultPercentMinValue      = 0.0;
    public const double DefaultPercentMaxValue      = 100.0;
    public const double DefaultEncoderMaxVelocity   = 100.0;
    /// <summary>
    /// AxisValueChangedStep is a float while the other steps are doubles; StepMeaningfulDigits of 2
    /// is enough to show 0.1, 0.2 and 0.05 without loss.
    /// </summary>
    public const float  AxisValueChangedStep        = 0.1f;
    public const double PotentiometerValueStep      = 0.2;
    public const double EncoderValueStep            = 0.05;
    public const int    StepMeaningfulDigits        = 2;

    /// <summary>
    /// Labels naming the input sources.
    /// </summary>
    public const string ObneVikLabel = "ObneVik";
    public const string XInputLabel    = "XInput";
    public const string DirectInputLabel = "DirectInput";

    public const int WHBDisplayUpdateInterval   = 330;
    public const int WHBDisplayMeaningfulDigits = 3;
    public const string ObneVikFactoryDefaultIP = "192.168.10.11";
    public const string ObneVikFactoryDefaultMask = "255.255.255.0";
    /// <summary>
    /// Device names are exact strings, so any comparison against them depends on matching spelling
    /// and spacing.
    /// </summary>
    public const string Whb04LDeviceName = "XHC WHB04-L Controller";
    public const string Whb04BDeviceName = "XHC WHB04B-4 Controller";

    /// <summary>
    /// The default divider of 20 lies inside the 1 to 40 range given by the Min and Max defaults;
    /// the integer literals convert implicitly to float.
    /// </summary>
    public const float  WhbEncoderSpeedDividerDefalut      = 20;
    public const float  WhbEncoderSpeedDividerMinDefault   = 1;
    public const float  WhbEncoderSpeedDividerMaxDefault   = 40;

    /// <summary>
    /// Builds a new list of 35 host control IDs on every read, so a caller may add or remove
    /// entries without affecting later readers, at the cost of one allocation per access.
    /// </summary>
    public static List<CompositeID> SubscribedHostControls
    {
      get
      {
        return new List<CompositeID>
        {
          // Jog
          PMID.JogStepID,
          PMID.JogRateID,
          PMID.JogRateMinID,
          PMID.JogRateMaxID,

          // Feed Rate
          PMID.FRMinID,
          PMID.FRCurMinuteID,
          PMID.FRCurPercentID,
          PMID.FRMaxID,

          // Rapid Rate
          PMID.RRMinID,
          PMID.RRCurMinuteID,
          PMID.RRCurPercentID,
          PMID.RRMaxID,

          // Spindle Speed
          PMID.SpLowID,
          PMID.SpCurMinuteID,
          PMID.SpCurPercentID,
          PMID.SpHighID,

          // Axis Coords
          PMID.AxisXCoordID,
          PMID.AxisYCoordID,
          PMID.AxisZCoordID,
          PMID.AxisACoordID,
          PMID.AxisBCoordID,
          PMID.AxisCCoordID,

          // Machine Coords
          PMID.AxisMCoordXID,
          PMID.AxisMCoordYID,
          PMID.AxisMCoordZID,
          PMID.AxisMCoordAID,
          PMID.AxisMCoordBID,
          PMID.AxisMCoordCID,

          // Laser Power
          PMID.LEDCurrentServerUnitsID,

          // Operation Modes
          PMID.BtnJogModeIncID,
          PMID.BtnJogModeContID,

          // Plasma Voltage
          PMID.PlasmaVoltageDesiredID,
          PMID.PlasmaVoltageCurrentID,

          // Machine Enable
          PMID.BtnMachineEnableID,

          // Machine Coordinate
          PMID.BtnMCoordID
        };
      }
    }

    /// <summary>
    /// One entry per modifier button, each left unassigned as PendantControl.None; a new list per
    /// read keeps edits by one caller out of the defaults.
    /// </summary>
    public static List<ModifierMapping> DefaultModifiers
    {
      get
      {
        return new List<ModifierMapping>
        {
          new ModifierMapping(ModifierButtons.Modifier1, PendantControl.None),
          new ModifierMapping(ModifierButtons.Modifier2, PendantControl.None),
          new ModifierMapping(ModifierButtons.Modifier3, PendantControl.None),
          new ModifierMapping(ModifierButtons.Modifier4, PendantControl.None),
        };
      }
    }

    /// <summary>
    /// Creates a new BitmapImage for every entry on each read, loading from pack URIs inside the
    /// BrilaDex.Plugins.Pendant assembly, so a renamed assembly or a moved image shows up only when
    /// this getter runs. None comes first with the not-available image. Button0 through Button13
    /// follow the same order as XInputButtonMappings: X is Button0 in both, through RB as Button13.
    /// </summary>
    public static List<ButtonItem> ButtonsX360
    {
      get
      {
        return new List<ButtonItem>
        {
          new ButtonItem(PendantControl.None, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/NotAvailable.png"))),
          new ButtonItem(PendantControl.Button0, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_X.png"))),
          new ButtonItem(PendantControl.Button1, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Y.png"))),
          new ButtonItem(PendantControl.Button2, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_A.png"))),
          new ButtonItem(PendantControl.Button3, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_B.png"))),
          new ButtonItem(PendantControl.Button4, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Left_Stick.png"))),
          new ButtonItem(PendantControl.Button5, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Right_Stick.png"))),
          new ButtonItem(PendantControl.Button6, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Dpad_Down.png"))),
          new ButtonItem(PendantControl.Button7, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Dpad_Up.png"))),
          new ButtonItem(PendantControl.Button8, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Dpad_Left.png"))),
          new ButtonItem(PendantControl.Button9, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Dpad_Right.png"))),
          new ButtonItem(PendantControl.Button10, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Back.png"))),
          new ButtonItem(PendantControl.Button11, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Start.png"))),
          new ButtonItem(PendantControl.Button12, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_LB.png"))),
          new ButtonItem(PendantControl.Button13, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_RB.png"))),
          new ButtonItem(PendantControl.Button14, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_LT.png"))),
          new ButtonItem(PendantControl.Button15, new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_RT.png"))),
        };
      }
    }

    /// <summary>
    /// Axis0 to Axis3 pair with left stick X and Y, then right stick X and Y; as in ButtonsX360,
    /// images are reloaded per read and None comes first.
    /// </summary>
    public static List<ButtonItem> AxesX360
    {
      get
      {
        return new List<ButtonItem>
        {
          new ButtonItem(PendantControl.None,   new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/NotAvailable.png"))),
          new ButtonItem(PendantControl.Axis0,  new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Left_Stick_X.png"))),
          new ButtonItem(PendantControl.Axis1,  new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Left_Stick_Y.png"))),
          new ButtonItem(PendantControl.Axis2,  new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Right_Stick_X.png"))),
          new ButtonItem(PendantControl.Axis3,  new BitmapImage(new Uri("pack://application:,,,/BrilaDex.Plugins.Pendant;component/Resources/Images/Xbox360/360_Right_Stick_Y.png"))),
        };
      }
    }

    /// <summary>
    /// The rate grows by 1.0 per modifier: no modifier gives 1.0, Modifier1 gives 2.0, and so on up
    /// to 5.0 for Modifier4.
    /// </summary>
    public static List<AxisValueChangeRate> DefaultChangeRates
    {
      get
      {
        return new List<AxisValueChangeRate>
        {
          new AxisValueChangeRate(ModifierButtons.None,       1.0),
          new AxisValueChangeRate(ModifierButtons.Modifier1,  2.0),
          new AxisValueChangeRate(ModifierButtons.Modifier2,  3.0),
          new AxisValueChangeRate(ModifierButtons.Modifier3,  4.0),
          new AxisValueChangeRate(ModifierButtons.Modifier4,  5.0),
        };
      }
    }

    /// <summary>
    /// Being a HashSet, lookups and deduplication depend on DeviceID's equality and hash code; both
    /// entries share XHCVendorID and differ only in the second value.
    /// </summary>
    public static HashSet<DeviceID> ShuttleDevices
    {
      get
      {
        return new HashSet<DeviceID>
        {
          new DeviceID(XHCVendorID, 0xEB70),
          new DeviceID(XHCVendorID, 0xEB93),
        };
      }
    }

    /// <summary>
    /// Returns a freshly constructed CompositeID on each read, so callers never share one default
    /// instance.
    /// </summary>
    public static CompositeID DefaultCompositeID
    {
      get
      {
        return new CompositeID();
      }
    }

    /// <summary>
    /// Built once at type initialization and shared by every reader, so any change made to it is
    /// seen everywhere. The collection initializer calls Add, so a repeated key throws during
    /// initialization and makes every non-constant member of the class unusable.
    /// </summary>
    public static Dictionary<ObneVikButton, PendantControl> ObneVikButtonMappings = new Dictionary<ObneVikButton, PendantControl>
    {
      { ObneVikButton.F1,     PendantControl.Button0 },
      { ObneVikButton.F2,     PendantControl.Button1 },
      { ObneVikButton.F3,     PendantControl.Button2 },
      { ObneVikButton.F4,     PendantControl.Button3 },
      { ObneVikButton.F5,     PendantControl.Button4 },
      { ObneVikButton.Minus,  PendantControl.Button5 },
      { ObneVikButton.Plus,   PendantControl.Button6 },
    };

    /// <summary>
    /// Off maps to None, and FRO takes Axis4 after the four motion axes.
    /// </summary>
    public static Dictionary<ObneVikAxis, PendantControl> ObneVikAxisMappings = new Dictionary<ObneVikAxis, PendantControl>
    {
      { ObneVikAxis.Off,  PendantControl.None },
      { ObneVikAxis.X,    PendantControl.Axis0 },
      { ObneVikAxis.Y,    PendantControl.Axis1 },
      { ObneVikAxis.Z,    PendantControl.Axis2 },
      { ObneVikAxis.A,    PendantControl.Axis3 },
      { ObneVikAxis.FRO,  PendantControl.Axis4 },
    };

    /// <summary>
    /// Nineteen controls map in sequence to Button0 through Button18; there is no Off entry here,
    /// because the selector positions live in WHBPendantAxisMappings.
    /// </summary>
    public static Dictionary<WHBPendantControl, PendantControl> WHBPendantButtonMappings = new Dictionary<WHBPendantControl, PendantControl>
    {
      { WHBPendantControl.Reset,  PendantControl.Button0 },
      { WHBPendantControl.Stop,   PendantControl.Button1 },

      { WHBPendantControl.F1,     PendantControl.Button2 },
      { WHBPendantControl.F2,     PendantControl.Button3 },
      { WHBPendantControl.F3,     PendantControl.Button4 },
      { WHBPendantControl.F4,     PendantControl.Button5 },

      { WHBPendantControl.OffsetSinglePlus,       PendantControl.Button6 },
      { WHBPendantControl.Macro0,                 PendantControl.Button7 },
      { WHBPendantControl.Macro1,                 PendantControl.Button8 },
      { WHBPendantControl.Macro2,                 PendantControl.Button9 },
      
      { WHBPendantControl.MacroM,                 PendantControl.Button10 },
      { WHBPendantControl.StartPause,             PendantControl.Button11 },
      { WHBPendantControl.StepMinus,              PendantControl.Button12 },
      { WHBPendantControl.StepPlus,               PendantControl.Button13 },
      { WHBPendantControl.OffsetMinusSpindlePlus, PendantControl.Button14 },

      { WHBPendantControl.FeedMinusSpindleSlow, PendantControl.Button15 },
      { WHBPendantControl.FeedPlusSpindleFast,  PendantControl.Button16 },

      { WHBPendantControl.OriginalPointLow,     PendantControl.Button17 },
      { WHBPendantControl.OriginalPointHigh,    PendantControl.Button18 },
    };

    /// <summary>
    /// Off maps to None, and axes X through C take Axis0 through Axis5.
    /// </summary>
    public static Dictionary<WHBPendantControl, PendantControl> WHBPendantAxisMappings = new Dictionary<WHBPendantControl, PendantControl>
    {
      { WHBPendantControl.Off,    PendantControl.None },
      { WHBPendantControl.AxisX,  PendantControl.Axis0 },
      { WHBPendantControl.AxisY,  PendantControl.Axis1 },
      { WHBPendantControl.AxisZ,  PendantControl.Axis2 },
      { WHBPendantControl.AxisA,  PendantControl.Axis3 },
      { WHBPendantControl.AxisB,  PendantControl.Axis4 },
      { WHBPendantControl.AxisC,  PendantControl.Axis5 },
    };

    /// <summary>
    /// Off maps to None, then thirteen buttons take Button0 through Button12.
    /// </summary>
    public static Dictionary<WHB04BPendantControl, PendantControl> WHB04BPendantButtonMappings = new Dictionary<WHB04BPendantControl, PendantControl>
    {
      { WHB04BPendantControl.Off,         PendantControl.None },
      { WHB04BPendantControl.RESET,       PendantControl.Button0 },
      { WHB04BPendantControl.Stop,        PendantControl.Button1 },
      { WHB04BPendantControl.StartPause,  PendantControl.Button2 },
      { WHB04BPendantControl.Feedholdplus,  PendantControl.Button3 },
      { WHB04BPendantControl.Step,        PendantControl.Button4 },
      { WHB04BPendantControl.Macro2,      PendantControl.Button5 },
      { WHB04BPendantControl.MacroM,      PendantControl.Button6 },
      { WHB04BPendantControl.MacroS,      PendantControl.Button7 },
      { WHB04BPendantControl.Feedrateminus,   PendantControl.Button8 },
      { WHB04BPendantControl.Feedrateplus,  PendantControl.Button9 },
      { WHB04BPendantControl.Spindlerateminus,  PendantControl.Button10 },
      { WHB04BPendantControl.Spindlerateplus,  PendantControl.Button11 },
      { WHB04BPendantControl.F1,  PendantControl.Button12 },
    };

    /// <summary>
    /// Both Off and Continuous map to None, so the values are not unique and a reverse lookup from
    /// None is ambiguous. The magnification, M and FOfF positions continue the axis numbering as
    /// Axis6 through Axis10.
    /// </summary>
    public static Dictionary<WHB04BSwitchControl, PendantControl> WHB04BPendantAxisMappings = new Dictionary<WHB04BSwitchControl, PendantControl>
    {
      { WHB04BSwitchControl.Off,    PendantControl.None },
      { WHB04BSwitchControl.Continuous,    PendantControl.None },
      { WHB04BSwitchControl.AxisX,  PendantControl.Axis0 },
      { WHB04BSwitchControl.AxisY,  PendantControl.Axis1 },
      { WHB04BSwitchControl.AxisZ,  PendantControl.Axis2 },
      { WHB04BSwitchControl.AxisA,  PendantControl.Axis3 },
      { WHB04BSwitchControl.AxisB,  PendantControl.Axis4 },
      { WHB04BSwitchControl.AxisC,  PendantControl.Axis5 },
      { WHB04BSwitchControl.Magnification1,  PendantControl.Axis6 },
      { WHB04BSwitchControl.Magnification2,  PendantControl.Axis7 },
      { WHB04BSwitchControl.Magnification3,  PendantControl.Axis8 },
      { WHB04BSwitchControl.M,  PendantControl.Axis9 },
      { WHB04BSwitchControl.FOfF,  PendantControl.Axis10 },
    };

    /// <summary>
    /// Each key is a single flag; a button state that combines several pressed flags matches a key
    /// only when exactly one button is set. There are no trigger keys, although ButtonsX360 lists
    /// Button14 and Button15 with trigger images.
    /// </summary>
    public static Dictionary<GamepadButtonFlags, PendantControl> XInputButtonMappings = new Dictionary<GamepadButtonFlags, PendantControl>
    {
      { GamepadButtonFlags.X,           PendantControl.Button0 },
      { GamepadButtonFlags.Y,           PendantControl.Button1 },
      { GamepadButtonFlags.A,           PendantControl.Button2 },
      { GamepadButtonFlags.B,           PendantControl.Button3 },
      { GamepadButtonFlags.LeftThumb,   PendantControl.Button4 },
      { GamepadButtonFlags.RightThumb,  PendantControl.Button5 },
      { GamepadButtonFlags.DPadDown,    PendantControl.Button6 },
      { GamepadButtonFlags.DPadUp,      PendantControl.Button7 },
      { GamepadButtonFlags.DPadLeft,    PendantControl.Button8 },
      { GamepadButtonFlags.DPadRight,   PendantControl.Button9 },
      { GamepadButtonFlags.Back,        PendantControl.Button10 },
      { GamepadButtonFlags.Start,       PendantControl.Button11 },
      { GamepadButtonFlags.LeftShoulder,    PendantControl.Button12 },
      { GamepadButtonFlags.RightShoulder,   PendantControl.Button13 },
    };
  }
}
