/*
 * Turns device name strings into FTDI descriptors, classifying each by which of two
 * resource-loaded prefixes it starts with and tagging it with the given firmware version.
 */
using System;
using System.Collections.Generic;
using System.Management;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using LibUsbDotNet.LibUsb;
using ZennoRix.Tools;

namespace ZennoRix.Devices
{
    public class DiscoveryFTDI
    {
        /// <summary>
        /// Static, so it keeps the version from the latest Search call.
        /// </summary>
        static UInt32 _ver;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public static List<DevDescr> Search(string[] devices, UInt32 ver) 
        {
            DevTypes type;
            var res = new List<DevDescr>();

            foreach (var dev in devices)
            {
                // A name whose descriptor throws is skipped, so the result may be shorter than the
                // input.
                try
                {
                    // Names matching neither prefix are kept as Unknown, not dropped.
                    if (dev.StartsWith(ResourceLoader.Messages.BuildString(0x372))) type = DevTypes.PLCM4x;
                    else if (dev.StartsWith(ResourceLoader.Messages.BuildString(0x37e))) type = DevTypes.PLCMLPT;
                    else type = DevTypes.Unknown;

                    _ver = ver;
                    var d = new FTDIDevDescr(type, new FlashVer(_ver), dev, false);
                    res.Add(d);
                }
                catch { }
            }

            return res;
        }
    }
}
