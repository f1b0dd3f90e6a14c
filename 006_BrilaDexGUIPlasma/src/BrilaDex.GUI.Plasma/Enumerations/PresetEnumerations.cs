namespace BrilaDex.GUI.Plasma.Enumerations
{
    /// <summary>
    /// Consumables of the torch a preset is made for (PresetMetadata, attribute ConsumablesType of the library).
    /// </summary>
    public enum ConsumablesType
    {
        Unknown = 0
    }

    /// <summary>
    /// Set of cutting types a preset belongs to (attribute CuttingTypeSet of the library).
    /// </summary>
    public enum CuttingTypeSet
    {
        Default = 0
    }

    /// <summary>
    /// Plasma cutting system a preset is made for (attribute PlasmaCuttingSystem of the library).
    /// </summary>
    public enum PlasmaCuttingSystem
    {
        Other = 0
    }

    /// <summary>
    /// Material a preset cuts (attribute Material of the library).
    /// </summary>
    public enum MaterialType
    {
        Other = 0
    }

    /// <summary>
    /// Torch height control mode shown by PlasmaClientVisualState: Manual until a THC device is chosen, Analog
    /// (Planasma2/AHC remote), Digital (other THC devices), Default when the device has none.
    /// </summary>
    public enum THCMode
    {
        Manual = 0,
        Analog,
        Digital,
        Default
    }
}
