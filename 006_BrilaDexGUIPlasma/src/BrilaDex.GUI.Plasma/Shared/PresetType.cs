namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Kind of a plasma preset (attribute PresetType of the library): Standard presets come with the library
    /// (PresetFactory), User presets are saved from the main window, FavoritePreset ones are created in the library window.
    /// </summary>
    public enum PresetType
    {
        Standard = 0,
        User,
        FavoritePreset
    }
}
