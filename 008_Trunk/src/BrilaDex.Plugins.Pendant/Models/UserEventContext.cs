using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// Type and payload are fixed at construction. Payload stays null when omitted.
    /// </summary>
    public class UserEventContext
    {
        /// <summary>
        /// Stores the user event to send.
        /// </summary>
        private UserEventType _eventType;
        /// <summary>
        /// PAyload of this object.
        /// </summary>
        private object _payload;
        /// <summary>
        /// Returns the context's payload.
        /// </summary>
        public object Payload { get { return _payload; } }
        /// <summary>
        /// Returns the context's event type.
        /// </summary>
        public UserEventType EventType { get { return _eventType; } }

        /// <summary>
        /// All args constructor.
        /// </summary>
        public UserEventContext(UserEventType type, object payload = null)
        {
            _eventType = type;
            _payload = payload;
        }
    }
}
