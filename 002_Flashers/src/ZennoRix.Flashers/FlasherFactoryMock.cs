/*
 * Returns one shared FlasherMock for every device and treats any device as already in bootloader
 * mode.
 */
using ZennoRix.Devices;

namespace ZennoRix.Flashers
{
    public class FlasherFactoryMock : IFlasherFactory
    {
        static FlasherMock _instance = new FlasherMock();
        public IFlasher CreateFlasher(DevDescr a_device)
        {
            // The instance is shared, so a later call also changes the device that earlier
            // callers' flasher reports.
            _instance.device = a_device;
            return _instance;
        }

        public DevDescr WaitForBootloader(DevDescr a_device, DevMediaType a_flash_media)
        {
            return a_device;
        }
    }
}
