using System.Globalization;

namespace BrilaDex.GUI.Models
{
    public partial class SystemSettings
    {
        /// <summary>
        /// Names of the properties this class raises on change.
        /// </summary>
        private static class PMPropertyNames
        {
            public const string DistanceUnits = nameof(SystemSettings.DistanceUnits);
            public const string LastSelectedJogStep = nameof(SystemSettings.LastSelectedJogStep);
            public const string JogSteps = nameof(SystemSettings.JogSteps);
            public const string SupportEmailAddress = nameof(SystemSettings.SupportEmailAddress);
            public const string AutoUpdateOff = nameof(SystemSettings.AutoUpdateOff);
            public const string DefaultExitOption = nameof(SystemSettings.DefaultExitOption);
            public const string DefaultModuleName = nameof(SystemSettings.DefaultModuleName);
            public const string IsDefaultModuleSet = nameof(SystemSettings.IsDefaultModuleSet);
            public const string IsSingleInstance = nameof(SystemSettings.IsSingleInstance);
            public const string DefaultLanguage = nameof(SystemSettings.DefaultLanguage);
        }

        /// <summary>
        /// The defaults the constructors don't set: the language of the installed system.
        /// </summary>
        private void UpdateDefaultSettings()
        {
            language = CultureInfo.InstalledUICulture;
        }
    }
}
