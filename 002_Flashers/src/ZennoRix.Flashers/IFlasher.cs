using ZennoRix.Devices;

namespace ZennoRix.Flashers
{
    public delegate void FlasherProgress(int TotalBytes, int Left);

    public delegate void FlasherCompleted(DevDescr Descriptor, bool Success, string ErrorString);

    public delegate void LogHandler(string message);

    public delegate bool FlashDelegate(byte[] data);

    public interface IFlasher
    {
        event FlasherProgress OnProgress;
        event FlasherCompleted OnCompeleted;

        void Program(byte[] Image);
    }

    public interface IFlasherFactory
    {
        IFlasher CreateFlasher(DevDescr a_device);
        DevDescr WaitForBootloader(DevDescr a_device, DevMediaType a_flash_media);
    }

    public enum ErrorCode { Ok = 0, Failed, Timeout, SessionFailed, UnexpectedResponse, InvalidDevice, InvalidAnswer }
}
