/*
 * Pairs a state packet with the ShuttleInfo of the device it came from; both references are fixed
 * at construction and exposed read-only.
 */
namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class ShuttleState
    {
        private ShuttleInfo _sourceDevice;

        private ShuttleStatePacket _dataPacket;

        public ShuttleStatePacket DataPacket { get { return _dataPacket; } }
        public ShuttleInfo SourceDevice { get { return _sourceDevice; } }

        public ShuttleState(ShuttleInfo sourceDevice, ShuttleStatePacket state)
        {
            _sourceDevice = sourceDevice;
            _dataPacket = state;
        }
    }
}
