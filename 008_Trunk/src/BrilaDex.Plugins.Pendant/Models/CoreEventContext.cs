using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Type and payload are set only in the constructor. The payload object is held by reference
    /// and is not copied.
    /// </summary>
    public class CoreEventContext
    {
        /// <summary>
        /// Stores the type of core event to send.
        /// </summary>
        private CoreEventType _eventType;
        /// <summary>
        /// Optional payload to send with a given context.
        /// </summary>
        private object _payload;
        /// <summary>
        /// Returns the core event type.
        /// </summary>
        public CoreEventType EventType { get { return _eventType; } }
        /// <summary>
        /// Returns the payload object.
        /// </summary>
        public object Payload { get { return _payload; } }

        /// <summary>
        /// All args constructor.
        /// </summary>
        /// <param name="type">Core event type to send.</param>
        /// <param name="payload">Optional payload to send.</param>
        public CoreEventContext(CoreEventType type, object payload = null)
        {
            _eventType = type;
            // Payload stays null when the caller omits it.
            _payload = payload;
        }
    }
}
