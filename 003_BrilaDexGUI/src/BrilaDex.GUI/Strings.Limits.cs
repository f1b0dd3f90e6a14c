using System.Collections.Generic;

namespace BrilaDex.GUI
{
    public static partial class Strings
    {
        // numbered strings of the limit and device tag validation rules (PaintTools/PolylinePaintTool.cs):
        // dependency property names, an exception text and language dictionary keys
        private static readonly Dictionary<int, string> Numbered = new Dictionary<int, string>
        {
            { 137668, "LowLimit" },
            { 137688, "HighLimit" },
            { 137710, "The limit wrapper has no limit kind" },
            { 137792, "LowLimitAboveHighLimit" },
            { 137856, "HighLimitBelowLowLimit" },
            { 137914, "DeviceTagTooLong" }
        };

        public static object Get(int id) => Numbered[id];
    }
}
