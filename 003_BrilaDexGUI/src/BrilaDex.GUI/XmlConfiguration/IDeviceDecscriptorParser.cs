/*
 * Contract for turning descriptor strings into DeviceInfo models, one at a time or as a sequence.
 */
using BrilaDex.GUI.Models;
using System.Collections.Generic;

namespace BrilaDex.GUI.XmlConfiguration
{
    public interface IDeviceDecscriptorParser
    {
        DeviceInfo ParseDeviceInfo(string descriptor);
        IEnumerable<DeviceInfo> ParseAllDevices(IEnumerable<string> descriptors);
    }
}
