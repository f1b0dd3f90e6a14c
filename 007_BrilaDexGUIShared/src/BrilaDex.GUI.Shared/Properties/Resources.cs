namespace BrilaDex.GUI.Shared.Properties
{
    /// <summary>
    /// Texts of BrilaDex.GUI.Shared that the GUI's views fall back on when the language dictionary lacks them.
    /// </summary>
    public static partial class Resources
    {
        /// <summary>
        /// Copyright line of the About window (the year follows).
        /// </summary>
        public static string Copyright => "Copyright © BrilaDex ";
    }
}
