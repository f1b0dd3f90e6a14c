using System.Collections.Generic;

namespace ZennoRix.Tools
{
    public static class ResourceLoader
    {
        // numbered strings of the devices library
        public static class Messages
        {
            private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
            {
                { 0x372, "PLCM4" },     // FTDI serial number prefix of PLCM4x boards
                { 0x37e, "PLCMLPT" },   // FTDI serial number prefix of PLCMLPT boards
            };

            public static string BuildString(int id)
            {
                return strings[id];
            }
        }
    }
}
