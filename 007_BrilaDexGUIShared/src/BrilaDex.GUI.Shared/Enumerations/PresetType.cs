namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Kind of a cutting preset in a module's preset library (stored as its name in the library file).
    /// Oxyfuel: Cutting, Oxyfuel, Custom. Plasma: Standard presets come with the library (PresetFactory),
    /// User presets are saved from the main window, FavoritePreset ones are created in the library window.
    /// </summary>
    public enum PresetType
    {
        Cutting,
        Oxyfuel,
        Custom,
        Standard,
        User,
        FavoritePreset
    }
}
