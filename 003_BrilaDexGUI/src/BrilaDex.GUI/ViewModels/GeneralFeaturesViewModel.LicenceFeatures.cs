using BrilaDex.GUI.Logic;

namespace BrilaDex.GUI.ViewModels
{
    public partial class GeneralFeaturesViewModel
    {
        /// <summary>
        /// LicenseFeatureManager calls it after the licence level changed.
        /// </summary>
        internal void CGIPDOONLAMFEKOIOEAADPLNPBMHFFAMAGCJ() => RefreshAll();
    }
}

namespace Settings.Properties
{
    /// <summary>
    /// The feature set GeneralFeaturesViewModel reads: the three licence features LicenseFeatureManager sets from the
    /// licence level the server reports (first: RRO reference recorder, second: caching, third: tube diameter).
    /// </summary>
    internal sealed class Settings
    {
        public static Settings Default { get; } = new Settings();

        public Feature RROReferenceRecorder => new Feature(LicenseFeatureManager.Instance.IsFirstFeatureEnabled);

        public Feature caching => new Feature(LicenseFeatureManager.Instance.IsSecondFeatureEnabled);

        public Feature tubeDiamReference => new Feature(LicenseFeatureManager.Instance.IsThirdFeatureEnabled);

        internal sealed class Feature
        {
            public Feature(bool enabled)
            {
                IsAvailable = enabled;
                IsEnabled = enabled;
            }

            public bool IsAvailable { get; }

            public bool IsEnabled { get; }
        }
    }
}
