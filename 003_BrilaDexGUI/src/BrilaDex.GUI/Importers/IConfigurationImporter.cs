using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.Importers
{
    /// <summary>
    /// Brings a machine configuration of another program into a ServerConfig: select the file, import it, read the result.
    /// </summary>
    internal interface IConfigurationImporter
    {
        string Name { get; }

        bool IsFileSelected { get; }

        ServerConfig ImportedConfiguration { get; }

        void SelectFile(string filePath);

        bool Import();

        bool Export(ServerConfig exportedConfiguration, string filePath);
    }
}
