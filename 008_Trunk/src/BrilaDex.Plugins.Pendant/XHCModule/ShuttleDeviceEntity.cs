/*
 * Groups what is kept for each connected pendant: its input/output HID channel pair, the last
 * decoded state packet, and the transmitter and receiver objects attached to it.
 */
using HidSharp;
using System.Security.Cryptography.X509Certificates;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class ShuttleDeviceEntity
    {
        HidChannels                    _IOChannels;
        ShuttleStatePacket             _lastState;
        IShuttleTransmitter            _trasnmitter;
        IShuttleReceiver               _receiver;

        public IShuttleReceiver Receiver { get { return _receiver; } set { _receiver = value; } }
        public IShuttleTransmitter Transmitter { get { return _trasnmitter; } set { _trasnmitter = value; } }
        public ShuttleStatePacket LastState { get { return _lastState;  } set { _lastState = value;  } }

        public HidChannels IOChannels { get { return _IOChannels; } set { _IOChannels = value; } }
        /// <summary>
        /// Creates an empty channel pair and a base state packet, so IOChannels and LastState are
        /// non-null from the start; Receiver and Transmitter stay null until assigned.
        /// </summary>
        public ShuttleDeviceEntity()
        {
            _IOChannels = new HidChannels();
            _lastState = new ShuttleStatePacket();
        }
    }
}
