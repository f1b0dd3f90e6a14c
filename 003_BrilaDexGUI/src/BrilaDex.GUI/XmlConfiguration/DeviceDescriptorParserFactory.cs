/*
 * Picks the parser for device descriptor strings: an empty descriptor falls back to the simulator
 * descriptor, one containing the USB connection tag gets the USB parser, and anything else gets
 * the general parser.
 */
using System;
using System.Linq;
using BrilaDex.GUI.Constants;

namespace BrilaDex.GUI.XmlConfiguration
{
    public class DeviceDescriptorParserFactory
    {
        public IDeviceDecscriptorParser CreateParser(string descriptor)
        {
            // Null and empty input are treated alike, so the tag check below never runs on null.
            if (string.IsNullOrEmpty(descriptor))
            {
                descriptor = PMConstants.SimulatorDescriptor;
            }

            // This is a substring test, so the tag can appear anywhere in the descriptor.
            if (descriptor.Contains(PMConstants.UsbConnectionTag))
            {
                return UsbDeviceDecscriptorParser.Instance;
            }

            return Parsing.DeviceDescriptorParser.Instance;
        }

        public IDeviceDecscriptorParser CreateParser(string[] descriptors)
        {
            if (descriptors == null)
            {
                throw new ArgumentNullException("descriptors");
            }

            // Only the first descriptor decides the parser type; the rest are not inspected.
            if (descriptors.Any())
            {
                return CreateParser(descriptors.First());
            }

            throw new ArgumentException("Descriptors are empty!");
        }
    }
}
