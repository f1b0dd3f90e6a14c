using BrilaDex.GUI.Models;
using BrilaDex.GUI.Serialization;

namespace BrilaDex.GUI.Importers
{
    /// <summary>
    /// The settings dialog imports through the settings serializers it finds: a Mach3 profile is one of them.
    /// </summary>
    internal partial class Mach3ConfigurationImporter : ISettingsSerializer
    {
        public void SetFileName(string fileName) => SelectFile(fileName);

        public bool CanHandle() => IsFileSelected;

        public ServerConfig GetImportedConfig() => ImportedConfiguration;
    }
}
