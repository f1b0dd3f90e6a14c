using System.Collections.Generic;

namespace Resources
{
    // numbered strings of the flashers library; the FTDI text protocol's commands and replies among them
    public static class ResourceStrings
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 680, "Can't open the FTDI device" },
            { 812, "?\r\n" },            // synchronize
            { 820, "Application" },      // the board runs its application ...
            { 842, "boot\r\n" },         // ... and is sent to its bootloader
            { 868, "Synchronized" },     // bootloader answers the synchronize
            { 892, "U 23130\r\n" },      // unlock flash writing
            { 900, "0" },                // command accepted
            { 906, "G 0 T\r\n" },        // start the firmware
            { 914, "Write failed: " },
            { 970, "W " },               // write: W address count
            { 978, " " },
            { 984, "\r\n" },
            { 990, "RESEND" },
            { 1006, "OK" },
            { 1014, "No connection to the device" },
            { 1124, "The device is not responding" },
            { 1182, "Unexpected reply: '" },
            { 1212, "'" },
            { 1218, "\n" },
            { 1224, " (" },
            { 1232, ")" },
            { 1572, "Flasher_FTDI: ReadByte: timeout" },
            { 1812, "Synchronized" },
            { 1846, "USB write failed" },
        };

        public static object GetString(int id)
        {
            return strings[id];
        }

        public static object G7aMhT4pkW(int id)
        {
            return GetString(id);
        }
    }
}
