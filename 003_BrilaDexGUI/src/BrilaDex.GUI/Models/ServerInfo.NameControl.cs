using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
    public partial class ServerInfo
    {
        /// <summary>
        /// The text control a new name of the server is sent through.
        /// </summary>
        public CompositeID ID => PMID.SrvNameID;
    }
}
