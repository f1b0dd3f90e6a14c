/*
 * Describes a plugin that reports its name, description and connection status, and reads, updates,
 * imports or exports a ServerConfig.
 */
using BrilaDex.GUI.Models;

namespace BrilaDex.GUI.PlugInfaces
{
    internal interface IServerConfigurationPlugin
    {        
        string Name { get; }

        string GetDescription();

        bool GetConnectionStatus();

        ServerConfig GetCurrentServerConfiguration();

        void UpdateServerConfiguration(string path);

        bool Import();

        bool Export(ServerConfig exportedConfiguration, string path);
    }
}
