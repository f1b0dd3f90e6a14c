namespace BrilaDex.GUI.Oxyfuel
{
    /// <summary>
    /// The module's texts read in code (log messages and the default name of a preset saved as new).
    /// </summary>
    public static class Strings
    {
        public const string NewOxyfuelPreset = "Oxyfuel preset";
        public const string Info_PresetUpdatedFromClient = "{0} parameters from the client to apply to every preset";

        public static class Lang
        {
            public const string UI = "UI";
            public const string TransitionDirectoryCouldNotBeFound = "The oxyfuel presets folder could not be found: ";
        }
    }
}
