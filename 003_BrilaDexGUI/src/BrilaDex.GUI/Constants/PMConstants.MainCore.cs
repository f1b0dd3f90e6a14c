namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// The PMConstants members MainCore and the preview read and no piece holds.
    /// </summary>
    public static partial class PMConstants
    {
        /// <summary>
        /// Languages of the release notes an update lists (the language dictionaries shipped: App_Resources/Languages).
        /// </summary>
        public static string[] SupportedLanguages => new[] { "en" };

        /// <summary>
        /// Notification the preview view model sends once its visualization control is ready.
        /// </summary>
        public const string VisualizationControlInitialized = "VisualizationControlInitialized";

        /// <summary>
        /// Language dictionary keys of the start-up messages.
        /// </summary>
        public static string ServiceSecondInstLoc => "ServiceSecondInstLoc";

        public static string ServiceWarningLoc => "ServiceWarningLoc";

        public static string ModuleMissingAbort_Error => "ModuleMissingAbort_Error";

        public static string ModuleMissing_Error => "ModuleMissing_Error";
    }
}
