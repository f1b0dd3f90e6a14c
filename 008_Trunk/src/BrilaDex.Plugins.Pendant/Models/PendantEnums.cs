using System;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A control of a pendant as the core sees it: the controllers map their device's buttons, sticks and switches onto these.
    /// Switch0 carries the axis selector, Switch1 the step/mode selector, Encoder0 the wheel.
    /// </summary>
    public enum PendantControl
    {
        None = 0,
        Button0, Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9,
        Button10, Button11, Button12, Button13, Button14, Button15, Button16, Button17, Button18, Button19,
        Axis0, Axis1, Axis2, Axis3, Axis4, Axis5, Axis6, Axis7, Axis8, Axis9,
        Axis10, Axis11, Axis12, Axis13, Axis14, Axis15, Axis16, Axis17, Axis18, Axis19,
        Switch0,
        Switch1,
        Encoder0
    }

    /// <summary>
    /// Modifier slots of a profile; the gamepad names (LB, RB, LT, RT) and the slot names stand for the same four flags.
    /// </summary>
    [Flags]
    public enum ModifierButtons
    {
        None = 0,
        Modifier1 = 1,
        Modifier2 = 2,
        Modifier3 = 4,
        Modifier4 = 8,

        LB = Modifier1,
        RB = Modifier2,
        LT = Modifier3,
        RT = Modifier4,
        LBRT = LB | RT,
        RBRT = RB | RT,

        FIRST_BUTTON = Modifier1,
        SECOND_BUTTON = Modifier2,
        THIRD_BUTTON = Modifier3,
        FOURTH_BUTTON = Modifier4
    }

    /// <summary>
    /// Kind of pendant; its name is the key the controller and its view models are registered under.
    /// </summary>
    public enum PendantInputType
    {
        XInput,
        ObneVik,
        WHB04LPendant,
        WHB04BPendant,
        GenericHID,
        RawInput,
        Unknown
    }

    /// <summary>
    /// Buttons of the ObneVik (PLCM-R1) network pendant.
    /// </summary>
    public enum ObneVikButton
    {
        F1, F2, F3, F4, F5, Minus, Plus
    }

    /// <summary>
    /// Axis selector positions of the ObneVik pendant, and its FRO potentiometer.
    /// </summary>
    public enum ObneVikAxis
    {
        Off, X, Y, Z, A, FRO
    }

    public enum PendantConnectionState
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// Events of a controller to the core.
    /// </summary>
    public enum ControllerEventType
    {
        ControlsChanged,
        DeviceConnectionStateChanged
    }

    /// <summary>
    /// Events of the core to the view models.
    /// </summary>
    public enum CoreEventType
    {
        SupportedDevices,
        AvailableControlsUpdated,
        SubscribedControlsUpdated,
        DeviceStateUpdated,
        VisualStateUpdated,
        PluginSettingsUpdated
    }

    /// <summary>
    /// Events of the view models to the core.
    /// </summary>
    public enum UserEventType
    {
        ApplyPluginSettings,
        SupportedDevicesRequested,
        ApplyDeviceSettings
    }
}
