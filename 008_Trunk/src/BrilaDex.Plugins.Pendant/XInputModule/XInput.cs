using System;
using System.Runtime.InteropServices;

namespace BrilaDex.Plugins.Pendant.XInputModule
{
    /// <summary>
    /// Buttons of an XInput gamepad (XINPUT_GAMEPAD.wButtons).
    /// </summary>
    [Flags]
    public enum GamepadButtonFlags : ushort
    {
        None = 0,
        DPadUp = 0x0001,
        DPadDown = 0x0002,
        DPadLeft = 0x0004,
        DPadRight = 0x0008,
        Start = 0x0010,
        Back = 0x0020,
        LeftThumb = 0x0040,
        RightThumb = 0x0080,
        LeftShoulder = 0x0100,
        RightShoulder = 0x0200,
        A = 0x1000,
        B = 0x2000,
        X = 0x4000,
        Y = 0x8000
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct Gamepad
    {
        public GamepadButtonFlags Buttons;
        public byte LeftTrigger;
        public byte RightTrigger;
        public short LeftThumbX;
        public short LeftThumbY;
        public short RightThumbX;
        public short RightThumbY;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct State
    {
        public uint PacketNumber;
        public Gamepad Gamepad;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct CapabilitiesEx
    {
        public byte Type;
        public byte SubType;
        public ushort Flags;
        public Gamepad Gamepad;
        public ushort LeftMotorSpeed;
        public ushort RightMotorSpeed;
        public ushort VendorId;
        public ushort ProductId;
        public ushort ProductVersion;
        public ushort Unknown1;
        public uint Unknown2;
    }

    /// <summary>
    /// The XInput API of Windows (xinput1_4.dll): the state of the four gamepad slots and each pad's USB ids.
    /// </summary>
    public static class XInput
    {
        public const int MaxControllers = 4;
        private const int ErrorSuccess = 0;

        [DllImport("xinput1_4.dll", EntryPoint = "XInputGetState")]
        private static extern int XInputGetState(int userIndex, out State state);

        [DllImport("xinput1_4.dll", EntryPoint = "#108")]
        private static extern int XInputGetCapabilitiesEx(int one, int userIndex, int flags, out CapabilitiesEx capabilities);

        public static bool TryGetState(int userIndex, out State state)
        {
            try
            {
                return XInputGetState(userIndex, out state) == ErrorSuccess;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                state = default(State);
                return false;
            }
        }

        public static bool TryGetCapabilities(int userIndex, out CapabilitiesEx capabilities)
        {
            try
            {
                return XInputGetCapabilitiesEx(1, userIndex, 0, out capabilities) == ErrorSuccess;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                capabilities = default(CapabilitiesEx);
                return false;
            }
        }
    }
}
