namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Kind of a cutting preset in a module's preset library (stored as its name in the library file)
    /// </summary>
    public enum PresetType
    {
        Cutting,
        Oxyfuel,
        Custom
    }
}
