/*
 * Numbers the states that a device connection can take.
 */
namespace BrilaDex.GUI.Enumerations
{
    public enum DeviceConnectionState
    {
        Absent = 0,
        Reprogram = 1,
        Connecting = 2,
        Retrying = 3,
        Connected = 4,
        /// <summary>
        /// An alias of Absent; both names yield the value 0.
        /// </summary>
        Disconnected = Absent,
        Busy = 5,
        GivenUp = 8,
        ShowSettings = 200,
        CloseSettings = 201
    }
}
