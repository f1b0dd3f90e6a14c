/*
 * Turns comma-separated device descriptor strings into DeviceInfo objects. The third field names
 * the connection type and decides which positions are copied: USB and network descriptors fill the
 * marker, model, firmware and serial fields, with network ones also taking up to three optional
 * address fields. For an unknown connection type, the model name comes from the current
 * localization dictionary. ParseAllDevices runs ParseDeviceInfo over a sequence, and a lazily
 * created single instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalaSoft.MvvmLight.Ioc;

using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Core;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.XmlConfiguration
{
    partial class UsbDeviceDecscriptorParser : IDeviceDecscriptorParser
    {
        public DeviceInfo ParseDeviceInfo(string descriptor)
        {
            // The DeviceInfo is built from the raw descriptor first, so it is returned even when
            // no fields below get filled in.
            var device = new DeviceInfo(descriptor);

            // Empty entries are dropped, so "a,,b" yields two fields, not three, and every later
            // field shifts left by one position.
            var sources = descriptor.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            int length = sources.Length;
            // A descriptor with fewer fields than the minimum skips all field mapping and returns
            // with only the raw descriptor set.
            if (length >= PMConstants.MinDeviceParamsCount)
            {
                // The third field selects the layout of the remaining fields.
                string connectionStringTag = sources[2];
                switch (connectionStringTag)
                {
                    case PMConstants.UsbConnectionTag:
                    {
                        device.Marker = sources[0];
                        device.ModelName = sources[1];
                        device.ConnectionType = sources[2];
                        device.FirmwareVersion = sources[3];
                        device.SerialNumber = sources[4];
                        break;
                    }

                    case PMConstants.NetConnectionTag:
                    {
                        device.Marker = sources[0];
                        device.ModelName = sources[1];
                        device.ConnectionType = sources[2];
                        device.FirmwareVersion = sources[3];
                        device.SerialNumber = sources[4];

                        // Address fields are optional and are read in order, so a server mask is
                        // only read when both earlier address fields are present.
                        if (length > 5)
                        {
                            device.IpAddress = sources[5];
                        }

                        if (length > 6)
                        {
                            device.ServerIpAddress = sources[6];
                        }

                        if (length > 7)
                        {
                            device.ServerIpMask = sources[7];
                        }

                        break;
                    }

                    case PMConstants.UnknownConnectionTag:
                    {
                        device.Marker = sources[0];
                        // The name is looked up in whatever dictionary is current when parsing
                        // runs, so it follows the active language at that moment.
                        device.ModelName = SimpleIoc.Default.GetInstance<LocalizationManager>().CurrentDictionary["_CP_ConnectedDevice"] as string;
                        break;
                    }

                    default:
                    {
                        // An unrecognised connection type is only logged, and the partly filled
                        // device is still returned.
                        PMExceptionHandler.LogMessage("Undefined connection type: " + sources[2], PMExceptionHandler.Level.error, "");
                        break;
                    }
                }
            }

            return device;
        }

        public IEnumerable<DeviceInfo> ParseAllDevices(IEnumerable<string> descriptors)
        {
            var devices = new List<DeviceInfo>();

            // Empty input returns a new, empty list rather than null.
            if (descriptors.IsEmpty())
            {
                return devices;
            }
            else
            {
                // Each descriptor is parsed in input order.
                devices.AddRange(descriptors.Select<string, DeviceInfo>(ParseDeviceInfo).Where(device => device != null));
            }

            return devices;
        }
    }

    #region Singleton
    partial class UsbDeviceDecscriptorParser
    {
        /// <summary>
        /// Lazy&lt;T&gt; built from a factory defaults to thread-safe creation, so concurrent first
        /// calls to Instance still share one object.
        /// </summary>
        private static readonly Lazy<UsbDeviceDecscriptorParser> lazy =
        new Lazy<UsbDeviceDecscriptorParser>(() => new UsbDeviceDecscriptorParser());

        public static UsbDeviceDecscriptorParser Instance { get { return lazy.Value; } }

        /// <summary>
        /// This constructor has no access modifier, so it is private and Instance is the only way
        /// to get a parser.
        /// </summary>
        UsbDeviceDecscriptorParser()
        {
        }
    }
    #endregion
}
