using System.Collections.Generic;
using HidSharp;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// WHB04-L input report, 6 bytes: [0] 0x04, [1] first key, [2] second key, [3] axis switch, [4] wheel counts (signed), [5] seed.
    /// </summary>
    public class WHB04LReceiver : ShuttleReceiver
    {
        private static readonly Dictionary<byte, WHBPendantControl> Keys = new Dictionary<byte, WHBPendantControl>
        {
            { 0x00, WHBPendantControl.None },
            { 0x17, WHBPendantControl.Reset },
            { 0x16, WHBPendantControl.Stop },
            { 0x01, WHBPendantControl.GoToZero },
            { 0x02, WHBPendantControl.Start },
            { 0x03, WHBPendantControl.Rewind },
            { 0x04, WHBPendantControl.ProbeZ },
            { 0x0C, WHBPendantControl.Spindle },
            { 0x06, WHBPendantControl.DivideByTwo },
            { 0x07, WHBPendantControl.ZeroAxis },
            { 0x08, WHBPendantControl.SafeZ },
            { 0x09, WHBPendantControl.GoHome },
            { 0x0A, WHBPendantControl.Macro1 },
            { 0x0B, WHBPendantControl.Macro2 },
            { 0x05, WHBPendantControl.Macro3 },
            { 0x0D, WHBPendantControl.Step },
            { 0x0E, WHBPendantControl.MPG },
            { 0x0F, WHBPendantControl.Macro6 },
            { 0x10, WHBPendantControl.Macro7 },
        };

        private static readonly Dictionary<byte, WHBPendantControl> AxisPositions = new Dictionary<byte, WHBPendantControl>
        {
            { 0x00, WHBPendantControl.Off },
            { 0x11, WHBPendantControl.AxisX },
            { 0x12, WHBPendantControl.AxisY },
            { 0x13, WHBPendantControl.AxisZ },
            { 0x18, WHBPendantControl.AxisA },
            { 0x14, WHBPendantControl.Spindle },
            { 0x15, WHBPendantControl.Feedrate },
        };

        public WHB04LReceiver(ShuttleInfo device, HidDevice inputChannel, byte day)
            : base(device, inputChannel, day)
        {
        }

        protected override ShuttleStatePacket Decode(byte[] report)
        {
            if (!Keys.TryGetValue(report[1], out var first) || !Keys.TryGetValue(report[2], out var second)
                || !AxisPositions.TryGetValue(report[3], out var axis))
                return null;
            return new WHB04LStatePacket(first, second, axis, unchecked((sbyte)report[4]));
        }
    }

    /// <summary>
    /// WHB04-L display: the 43 bytes of WHB04LOutputFrame; the 42 after the length byte go in 6 feature reports 0x06 of 7 bytes.
    /// </summary>
    public class WHB04LTransmitter : ShuttleTransmitter
    {
        public WHB04LTransmitter(HidDevice outputChannel, byte day)
            : base(outputChannel, day)
        {
        }

        protected override IEnumerable<byte[]> Encode(object packet)
        {
            if (!(packet is WHB04LOutputFrame frame))
                return null;

            var bytes = new List<byte>
            {
                frame.MagicMajor, frame.MagicMinor, frame.Day,
                frame.XWCIntMajor, frame.XWCIntMinor, frame.XWCDivMajor, frame.XWCDivMinor,
                frame.YWCIntMajor, frame.YWCIntMinor, frame.YWCDivMajor, frame.YWCDivMinor,
                frame.ZWCIntMajor, frame.ZWCIntMinor, frame.ZWCDivMajor, frame.ZWCDivMinor,
                frame.XMCIntMajor, frame.XMCIntMinor, frame.XMCDivMajor, frame.XMCDivMinor,
                frame.YMCIntMajor, frame.YMCIntMinor, frame.YMCDivMajor, frame.YMCDivMinor,
                frame.ZMCIntMajor, frame.ZMCIntMinor, frame.ZMCDivMajor, frame.ZMCDivMinor,
                frame.FROMajor, frame.FROMinor, frame.SROMajor, frame.SROMinor,
                frame.FeedMajor, frame.FeedMinor, frame.SovMajor, frame.SovMinor,
                frame.Multiplier, frame.Measure, frame.NA1, frame.NA2, frame.NA3, frame.NA4, frame.NA5
            };

            var reports = new List<byte[]>();
            for (int i = 0; i < bytes.Count; i += 7)
            {
                var report = new byte[8];
                report[0] = frame.TxLenFrame;
                bytes.CopyTo(i, report, 1, 7);
                reports.Add(report);
            }
            return reports;
        }
    }
}
