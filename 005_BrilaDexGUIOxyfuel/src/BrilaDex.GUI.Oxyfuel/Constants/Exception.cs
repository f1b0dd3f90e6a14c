namespace BrilaDex.GUI.Oxyfuel.Constants
{
    /// <summary>
    /// Exception messages of the module's view models.
    /// </summary>
    internal static class Exception
    {
        public const string AlreadyLoaded = "The {0} is already loaded.";
    }
}
