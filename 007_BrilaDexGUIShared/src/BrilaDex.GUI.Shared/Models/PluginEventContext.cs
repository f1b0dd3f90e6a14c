using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Abstract;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Used to describe the active state of the plugin
    /// </summary>
    [DataContract]
    public class PluginEventContext
    {
        /// <summary>
        /// No constructor sets these public fields, so the strings stay null until they are
        /// assigned.
        /// </summary>
        [DataMember]
        public string PluginGUID;
        [DataMember]
        public string PluginVersion;
        [DataMember]
        public string PluginName;
        [DataMember]
        public PluginState PluginState;
    }
}
