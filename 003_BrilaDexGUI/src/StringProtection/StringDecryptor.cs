using System.Collections.Generic;

namespace StringProtection
{
    /// <summary>
    /// Numbered strings: the pin names of the server configuration, the discovery log texts and the plug-in service address.
    /// </summary>
    public static partial class StringDecryptor
    {
        static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 51222, "ESTOP" },
            { 60140, "ESTOP2" },
            { 60168, "DOOR" },
            { 51196, "PROBE" },
            { 60192, "THC_UP" },
            { 60220, "THC_DOWN" },
            { 60252, "THC_ARC_OK" },
            { 60282, "COLLISION" },
            { 60316, "OXY_FIRE_SENSOR" },
            { 60362, "OXY_EXTERNAL_Z_LIMIT_HIGH" },
            { 60420, "USER_INPUT_0" },
            { 51084, "USER_INPUT_1" },
            { 51112, "USER_INPUT_2" },
            { 51140, "USER_INPUT_3" },
            { 51168, "USER_INPUT_4" },
            { 60448, "USER_INPUT_5" },
            { 60476, "USER_INPUT_6" },
            { 60504, "USER_INPUT_7" },
            { 60532, "USER_INPUT_8" },
            { 60560, "USER_INPUT_9" },
            { 60588, "USER_INPUT_10" },
            { 60618, "USER_INPUT_11" },
            { 60648, "USER_INPUT_12" },
            { 60678, "USER_INPUT_13" },
            { 60708, "USER_INPUT_14" },
            { 25966, "MIST" },
            { 25992, "FLOOD" },
            { 60738, "THC_TORCH" },
            { 60774, "THC_REG_LOCKED" },
            { 60820, "OXY_FIRING_GAS" },
            { 60866, "OXY_FIRING_SPARK" },
            { 60916, "OXY_PREHEAT_OXY" },
            { 60964, "OXY_PREHEAT_GAS" },
            { 61012, "OXY_CUTTING_OXY" },
            { 61060, "OXY_REG_UP_OUTPUT" },
            { 61112, "OXY_REG_DOWN_OUTPUT" },
            { 61168, "OXY_ACTIVE_OUTPUT" },
            { 61220, "ESTOP_STATE" },
            { 61260, "IDLE_STATE" },
            { 61298, "RUNNING_STATE" },
            { 61342, "SYSTEM_MODE_GENERAL" },
            { 61398, "SYSTEM_MODE_THC" },
            { 61446, "SYSTEM_MODE_OXY" },
            { 61494, "USER_OUTPUT_0" },
            { 51248, "USER_OUTPUT_1" },
            { 51278, "USER_OUTPUT_2" },
            { 51308, "USER_OUTPUT_3" },
            { 51338, "USER_OUTPUT_4" },
            { 51368, "USER_OUTPUT_5" },
            { 51398, "USER_OUTPUT_6" },
            { 51428, "USER_OUTPUT_7" },
            { 51458, "USER_OUTPUT_8" },
            { 51488, "USER_OUTPUT_9" },
            { 51518, "USER_OUTPUT_10" },
            { 51550, "USER_OUTPUT_11" },
            { 51582, "USER_OUTPUT_12" },
            { 51614, "USER_OUTPUT_13" },
            { 51646, "USER_OUTPUT_14" },
            { 0xD4E0, "Network interfaces: " },
            { 0xD518, "DiscoveryServers" },
            { 0xD53C, "Interface {0} ({1})" },
            { 0xD5A8, "Address {0} ({1})" },
            { 0xD5E4, "IPv4 address {0}" },
            { 0xD618, "Searching from {0}" },
            { 0xD646, "Sending the discovery request from {0}" },
            { 0xD686, "Creating the local end point" },
            { 0xD6BE, "Binding the socket" },
            { 0xD6E2, "Sending the discovery request" },
            { 0xD702, "Receiving discovery replies" },
            { 0xD734, "Received {0} bytes" },
            { 0xD758, "Server descriptor: {0}" },
            { 0xD7B4, "Server on this machine" },
            { 0xD7F8, "Server found: " }
        };

        static readonly Dictionary<int, object> Objects = new Dictionary<int, object>
        {
            { 61524, "net.pipe://{0}/{1}/{2}" }
        };

        public static string GetString(int id)
        {
            return Strings[id];
        }

        public static object GetObject(int id)
        {
            return Objects[id];
        }

        public static string Decrypt(int id)
        {
            return Strings[id];
        }
    }
}
