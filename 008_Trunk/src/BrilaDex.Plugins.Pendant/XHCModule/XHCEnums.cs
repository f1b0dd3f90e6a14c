namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// XHC pendant models by their USB product id (vendor 0x10CE).
    /// </summary>
    public enum XHCDevices
    {
        Unknown = 0,
        WHB04L = 0xEB70,
        WHB04B = 0xEB93
    }

    /// <summary>
    /// Step shown on the WHB04-L display.
    /// </summary>
    public enum JogStepDisplayMode
    {
        Continuous,
        One,
        Ten,
        Hundred,
        Thousand,
        MPG
    }

    /// <summary>
    /// Keys and axis switch positions of the WHB04-L. The keys of PluginConstants.WHBPendantButtonMappings and
    /// WHBPendantAxisMappings are the canonical names; the names the profile factory (MachineStart, Cycle, ...) and the
    /// view model (Start, GoToZero, ...) use for the same physical control are aliases. The axis switch's spindle position
    /// (AxisB) shares its value with the spindle key, so "Spindle" is found in both tables. WHB04LReceiver maps the raw codes.
    /// </summary>
    public enum WHBPendantControl
    {
        None = 0,

        // keys
        Reset = 1,
        Stop,
        F1,
        F2,
        F3,
        F4,
        OffsetSinglePlus,
        Macro0,
        Macro1,
        Macro2,
        MacroM,
        StartPause,
        StepMinus,
        StepPlus,
        OffsetMinusSpindlePlus,
        FeedMinusSpindleSlow,
        FeedPlusSpindleFast,
        OriginalPointLow,
        OriginalPointHigh,

        // axis switch
        Off = 0x20,
        AxisX,
        AxisY,
        AxisZ,
        AxisA,
        AxisB = OffsetMinusSpindlePlus,
        AxisC = 0x26,

        // the view model's names (the key labels of ucWHB04_L)
        Start = StartPause,
        GoToZero = F1,
        GoHome = F2,
        ProbeZ = F3,
        Rewind = F4,
        DivideByTwo = OffsetSinglePlus,
        ZeroAxis = Macro0,
        SafeZ = FeedMinusSpindleSlow,
        Macro3 = FeedPlusSpindleFast,
        Macro6 = OriginalPointLow,
        Macro7 = OriginalPointHigh,
        Step = StepPlus,
        MPG = MacroM,
        Spindle = OffsetMinusSpindlePlus,

        // the profile factory's names
        MachineStart = GoToZero,
        MachineStop = Stop,
        Cycle = Start,
        StepHalf = DivideByTwo,
        ZeroAndHoming = GoHome,
        ZeroCurrentStep = ZeroAxis,
        Cont = MPG,
        StepCycle = Macro1,
        Axis = Macro2,
        SpindleOnOff = Macro3,
        ManualToolChange = Macro6,
        Menu = Macro7,
        Coolant = Spindle,
        SetZ = ProbeZ,
        X = AxisX,
        Y = AxisY,
        Z = AxisZ,
        A = AxisA,
        Feedrate = AxisC
    }

    /// <summary>
    /// Keys of the WHB04B. The keys of PluginConstants.WHB04BPendantButtonMappings are the canonical names; the view
    /// model's (Reset, FeedPlus, MachineOrigin, ...) and the profile factory's (MachineStart, ValuePlus, LOCK, S0, S1, ...)
    /// names of the same key are aliases. WHB04BReceiver maps the raw codes.
    /// </summary>
    public enum WHB04BPendantControl
    {
        None = 0,
        Off = None,

        RESET = 1,
        Stop,
        StartPause,
        Feedrateplus,
        Feedrateminus,
        Spindlerateplus,
        Spindlerateminus,
        Macro2,
        Step,
        Feedholdplus,
        MacroS,
        F1,
        MacroM,

        // the view model's names (the keys of ucWHB04B)
        Reset = RESET,
        Start = StartPause,
        FeedPlus = Feedrateplus,
        FeedMinus = Feedrateminus,
        SpindlePlus = Spindlerateplus,
        SpindleMinus = Spindlerateminus,
        MachineOrigin = Macro2,
        DivideByTwo = Step,
        WorkOrigin = Feedholdplus,
        SpindleToggle = MacroS,

        // the profile factory's names
        MachineStart = RESET,
        MachineStop = Stop,
        ValuePlus = Feedrateplus,
        ValueMinus = Feedrateminus,
        S1 = Spindlerateplus,
        S0 = Spindlerateminus,
        StepPlus = Spindlerateplus,
        StepMinus = Spindlerateminus,
        ZeroAndHoming = Macro2,
        ZeroStep = Step,
        Cont = Feedholdplus,
        SetZ = Feedholdplus,
        Coolant = MacroS,
        LOCK = F1,
        MCoordModeSwitcher = MacroM
    }

    /// <summary>
    /// Positions of the WHB04B's axis knob and feed (jog mode) knob. The keys of PluginConstants.WHB04BPendantAxisMappings
    /// are the canonical names; the display builder's (AxisU..W, Jog...) and the profile factory's (X..C, InchCurrent...,
    /// F, S) names of the same position are aliases.
    /// </summary>
    public enum WHB04BSwitchControl
    {
        Unknown = 0,

        // axis knob
        Off,
        AxisX,
        AxisY,
        AxisZ,
        AxisA,
        AxisB,
        AxisC,

        // feed knob
        Continuous,
        Magnification1,
        Magnification2,
        Magnification3,
        M,
        FOfF,

        // the display builder's names
        AxisU = AxisA,
        AxisV = AxisB,
        AxisW = AxisC,
        JogOne = Magnification1,
        JogTen = Magnification2,
        JogHundred = Magnification3,
        JogMPG = FOfF,
        JogLead = M,

        // the profile factory's names
        X = AxisX,
        Y = AxisY,
        Z = AxisZ,
        A = AxisA,
        B = AxisB,
        C = AxisC,
        InchCurrentVery = Magnification1,
        InchCurrent = Magnification2,
        JogCurrent = Magnification3,
        F = FOfF,
        S = M
    }
}
