using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// This class is used to push a plugin event ID, state ID and / or payload to the plugins
    /// that subscribed to one of them
    /// </summary>
    [DataContract]
    [KnownType(typeof(ControlAction))]
    [KnownType(typeof(PluginAvailableControlsRequest))]
    [KnownType(typeof(ControlsSubscriptionPackage))]
    public class PluginState
    {
        [DataMember]
        public PluginEventType PluginEvent { get; set; }
        /// <summary>
        /// Payload is typed object, so only the KnownType classes above and built-in primitives
        /// serialize here. New payload classes must be added to that list.
        /// </summary>
        [DataMember]
        public object Payload { get; set; }

        /// <summary>
        /// Create a new instance of an individually allocated plugin state. 
        /// This instance represents one state and the necessary data
        /// </summary>
        /// <param name="payload">Event context data</param>
        public PluginState(PluginEventType state, object payload = null)
        {
            // Payload stays null for events that carry no data.
            PluginEvent = state;
            Payload = payload;
        }
    }
}
