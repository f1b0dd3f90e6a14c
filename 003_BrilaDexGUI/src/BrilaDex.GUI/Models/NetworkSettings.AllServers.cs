using System.Collections.Generic;

namespace BrilaDex.GUI.Models
{
    public partial class NetworkSettings
    {
        /// <summary>
        /// The servers found or entered in the settings (ConfigurationDataViewModel's server search).
        /// </summary>
        public List<ServerInfo> AllServers { get; } = new List<ServerInfo>();
    }
}
