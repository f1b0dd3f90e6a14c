/*
 * Holds two HidSharp device handles, one for reading input and one for writing output, so a
 * pendant with separate HID interfaces can be handled as a single pair.
 */
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;

using HidSharp;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    public class HidChannels
    {
        HidDevice                      _inputChannel;
        HidDevice                      _outputChannel;

        public HidDevice OutputChannel { get { return _outputChannel; } set { _outputChannel = value; } }
        public HidDevice InputChannel { get { return _inputChannel; } set { _inputChannel = value; } }

        /// <summary>
        /// Leaves both channels null until the properties or the other constructor set them.
        /// </summary>
        public HidChannels() { }
        public HidChannels(HidDevice input, HidDevice output)
        {
            _inputChannel = input;
            _outputChannel = output;
        }
    }
}
