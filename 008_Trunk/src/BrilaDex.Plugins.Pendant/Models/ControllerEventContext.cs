using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Event type plus an optional payload for a controller event. Unlike the core and user
    /// contexts, both properties can be set after construction.
    /// </summary>
    public class ControllerEventContext
    {
        /// <summary>
        /// Stores the type of controller event to dispatch.
        /// </summary>
        private ControllerEventType _eventType;
        /// <summary>
        /// payload of the event.
        /// </summary>
        private object _payload;
        /// <summary>
        /// Returns this event context's payload.
        /// </summary>
        public object Payload { get { return _payload; } set { _payload = value; } }
        /// <summary>
        /// Returns this event context's event type.
        /// </summary>
        public ControllerEventType EventType { get { return _eventType; } set { _eventType = value; } }

        /// <summary>
        /// Default constructor for this class.
        /// </summary>
        /// <param name="type">Controller event type to set.</param>
        /// <param name="payload">Payload to set for the event.</param>
        public ControllerEventContext(ControllerEventType type, object payload = null)
        {
            _eventType = type;
            // Payload stays null when the caller omits it.
            _payload = payload;
        }
    }
}
