/*
 * Event data pairing an event kind with serial port names, both set once in the constructor and
 * exposed read-only.
 */
using System;

namespace ZennoRix.Devices
{
    public class PortsChangedArgs : EventArgs
    {
        private readonly EventType _eventType;
        private readonly string[] _serialPorts;

        public PortsChangedArgs(EventType eventType, string[] serialPorts)
        {
            _eventType = eventType;
            _serialPorts = serialPorts;
        }

        /// <summary>
        /// Returns the same array passed in, so caller edits to it show here.
        /// </summary>
        public string[] SerialPorts
        {
            get { return _serialPorts; }
        }

        public EventType EventType
        {
            get { return _eventType; }
        }
    }
}
