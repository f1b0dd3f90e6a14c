using System.Collections.Generic;
using HidSharp;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// WHB04B input report, 8 bytes: [0] 0x04, [1] seed, [2] first key, [3] second key (the key pressed with Fn),
    /// [4] feed knob, [5] axis knob, [6] wheel counts (signed), [7] checksum.
    /// </summary>
    public class WHB04BReceiver : ShuttleReceiver
    {
        private static readonly Dictionary<byte, WHB04BPendantControl> Keys = new Dictionary<byte, WHB04BPendantControl>
        {
            { 0x00, WHB04BPendantControl.None },
            { 0x01, WHB04BPendantControl.Reset },
            { 0x02, WHB04BPendantControl.Stop },
            { 0x03, WHB04BPendantControl.Start },
            { 0x04, WHB04BPendantControl.FeedPlus },
            { 0x05, WHB04BPendantControl.FeedMinus },
            { 0x06, WHB04BPendantControl.SpindlePlus },
            { 0x07, WHB04BPendantControl.SpindleMinus },
            { 0x08, WHB04BPendantControl.MachineOrigin },
            { 0x09, WHB04BPendantControl.DivideByTwo },
            { 0x0A, WHB04BPendantControl.WorkOrigin },
            { 0x0B, WHB04BPendantControl.SpindleToggle },
            { 0x0C, WHB04BPendantControl.LOCK },
            { 0x0D, WHB04BPendantControl.MCoordModeSwitcher },
        };

        private static readonly Dictionary<byte, WHB04BSwitchControl> FeedKnob = new Dictionary<byte, WHB04BSwitchControl>
        {
            { 0x00, WHB04BSwitchControl.Unknown },
            { 0x0D, WHB04BSwitchControl.Magnification1 },
            { 0x0E, WHB04BSwitchControl.Magnification2 },
            { 0x0F, WHB04BSwitchControl.Magnification3 },
            { 0x10, WHB04BSwitchControl.Continuous },
            { 0x1A, WHB04BSwitchControl.FOfF },
            { 0x1B, WHB04BSwitchControl.Continuous },
            { 0x1C, WHB04BSwitchControl.M },
        };

        private static readonly Dictionary<byte, WHB04BSwitchControl> AxisKnob = new Dictionary<byte, WHB04BSwitchControl>
        {
            { 0x00, WHB04BSwitchControl.Unknown },
            { 0x06, WHB04BSwitchControl.Off },
            { 0x11, WHB04BSwitchControl.AxisX },
            { 0x12, WHB04BSwitchControl.AxisY },
            { 0x13, WHB04BSwitchControl.AxisZ },
            { 0x14, WHB04BSwitchControl.AxisA },
            { 0x15, WHB04BSwitchControl.AxisB },
            { 0x16, WHB04BSwitchControl.AxisC },
        };

        public WHB04BReceiver(ShuttleInfo device, HidDevice inputChannel, byte day)
            : base(device, inputChannel, day)
        {
        }

        protected override ShuttleStatePacket Decode(byte[] report)
        {
            if (!Keys.TryGetValue(report[2], out var first) || !Keys.TryGetValue(report[3], out var second)
                || !FeedKnob.TryGetValue(report[4], out var jog) || !AxisKnob.TryGetValue(report[5], out var axis))
                return null;
            return new WHB04BStatePacket(first, second, jog, axis, unchecked((sbyte)report[6]));
        }
    }

    /// <summary>
    /// WHB04B display: the 7 feature reports of WHB04BOutputFrame.
    /// </summary>
    public class WHB04BTransmitter : ShuttleTransmitter
    {
        public WHB04BTransmitter(HidDevice outputChannel, byte day)
            : base(outputChannel, day)
        {
        }

        protected override IEnumerable<byte[]> Encode(object packet)
        {
            return (packet as WHB04BOutputFrame)?.Bytes;
        }
    }
}
