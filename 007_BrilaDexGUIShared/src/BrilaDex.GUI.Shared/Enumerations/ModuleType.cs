using System;

namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Machine type modules; a control or a shortcut may require several of them
    /// </summary>
    [Flags]
    public enum ModuleType
    {
        None = 0,
        Unknown = None,
        Unkown = None,

        Milling = 1 << 0,
        Plasma = 1 << 1,
        Plasma4Axis = Plasma,
        Oxyfuel = 1 << 2,
        Oxyfuel4Axis = Oxyfuel,
        PMOxy = Oxyfuel,
        Laser = 1 << 3,
        Abrasive = 1 << 4,
        Waterjet = 1 << 5,
        Wire = 1 << 6,
        WireLaser = 1 << 7,
        Plane = 1 << 8,
        BowlFeeder = 1 << 9,
        Annotation = 1 << 10,
        Rigging = 1 << 11,
        Recognition = 1 << 12,
        FirmwareModule = 1 << 13,
        CustomModule = 1 << 14,
        PortableModule = 1 << 15,
        StreamingAssets = 1 << 16,
        Visualization = 1 << 17,
        DataExchange = 1 << 18,
        DeviceInitialisation = 1 << 19,
        Machining = 1 << 20,

        All = (1 << 21) - 1,
        Any = All,
        BrilaDex = All,
        BrilaDexA = All
    }
}
