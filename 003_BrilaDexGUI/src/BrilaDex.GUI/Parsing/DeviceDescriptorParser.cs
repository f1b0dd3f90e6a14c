/*
 * Parses device descriptor strings of "name = value" pairs into DeviceInfo objects through one
 * lazily created shared instance. ParseDeviceInfo walks every regex match in a descriptor, sends
 * each value to the DeviceInfo property whose DivineCode constant equals the name, and strips
 * disallowed characters with SanitizeValue. ParseAllDevices runs it over a batch and keeps only
 * non-null results.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.XmlConfiguration;

namespace BrilaDex.GUI.Parsing
{
    class DeviceDescriptorParser : IDeviceDecscriptorParser
    {
        private static readonly Lazy<DeviceDescriptorParser> _instance;
        private readonly Regex _variableRegex;
        private readonly Regex _invalidCharsRegex;

        static DeviceDescriptorParser()
        {
            // The default Lazy mode is thread-safe, so concurrent first calls still build only one
            // parser and its compiled regexes.
            _instance = new Lazy<DeviceDescriptorParser>(() => new DeviceDescriptorParser());
        }
        private DeviceDescriptorParser()
        {
            _variableRegex = new Regex(@"(?<groupOneName>\w+)[\s]*[=]+[\s]*(?<groupTwoValue>[\w .:,=-]+)", RegexOptions.Compiled);
            // Matches any character outside word characters, space, '.', ':' and '-', so commas
            // and '=' that the value group accepts are removed later.
            _invalidCharsRegex = new Regex(@"[^\w .:-]", RegexOptions.Compiled);
        }
        public static DeviceDescriptorParser Instance
        {
            get { return _instance.Value; }
        }
        public DeviceInfo ParseDeviceInfo(string descriptor)
        {
            var match = _variableRegex.Match(descriptor);
            if (!match.Success)
            {
                // A descriptor with no pair at all yields null, which ParseAllDevices filters out.
                return null;
            }

            // Marker starts as "NotFound" and no branch below changes it.
            var deviceInfo = new DeviceInfo(descriptor) { Marker = "NotFound" };
            while (match.Success)
            {
                var variableName = match.Groups[1].Value;
                if (variableName == DivineCode.COMPUTERNAME_HASHCODE)
                {
                    deviceInfo.ConnectionType = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.CURRENT_MULTISAMPLE_HASHCODE)
                {
                    deviceInfo.SerialNumber = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.MODEL_NUMBER_HASHCODE)
                {
                    deviceInfo.ModelName = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.USER_DEFINED_NAME_HASHCODE)
                {
                    deviceInfo.UserDefinedName = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.BUILD_COMPILATION_TIME_HASHCODE)
                {
                    deviceInfo.BuildTime = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.PLAIN_SERVER_MASK_HASHCODE)
                {
                    deviceInfo.ServerIpMask = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.PLAIN_SERVER_ADDRESS_HASHCODE)
                {
                    deviceInfo.ServerIpAddress = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.PLAIN_ADDRESS_HASHCODE)
                {
                    deviceInfo.IpAddress = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.RELEASE_VERSION_HASHCODE)
                {
                    deviceInfo.FirmwareVersion = SanitizeValue(match.Groups[2].Value);
                }
                else if (variableName == DivineCode.VERSION_GIT_HASHCODE)
                {
                    deviceInfo.VersionGit = SanitizeValue(match.Groups[2].Value);
                }
                else
                {
                    // An unknown name is only logged, and the loop continues with the next pair. A
                    // name seen twice keeps its last value.
                    PMExceptionHandler.LogMessage(string.Format("Processing unexpected device variable {0}", match.Groups[1]), PMExceptionHandler.Level.@ERROR, "DANGEROUS");
                }

                match = match.NextMatch();
            }
            return deviceInfo;
        }
        public IEnumerable<DeviceInfo> ParseAllDevices(IEnumerable<string> descriptors)
        {
            var devices = new List<DeviceInfo>();
            // The input is enumerated once here, so a lazy sequence is not re-run by the later
            // Select.
            var descriptorList = descriptors.ToList();

            if (descriptorList.IsEmpty())
            {
                return devices;
            }

            devices.AddRange(descriptorList.Select(ParseDeviceInfo).Where(device => device != null));
            return devices;
        }
        private string SanitizeValue(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // Example: "1,2=3" becomes "123". A null or empty value is returned unchanged.
                return _invalidCharsRegex.Replace(value, "");
            }

            return value;
        }
    }
}
