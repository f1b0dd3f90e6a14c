// Stand-in for the XHC WHB04B and WHB04-L USB pendants (devices, not rebuilt): plugged into the stand-in HID device list,
// it sends the input reports a test or a user makes (keys, switches, wheel) and keeps the feature reports (display frames) it gets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace PendantStandIn
{
    public class XhcPendant : IDisposable
    {
        public const int VendorID = 0x10CE;
        public const int Whb04LProductID = 0xEB70;
        public const int Whb04BProductID = 0xEB93;

        private static int instances;
        private readonly StandInHidDevice input;
        private readonly StandInHidDevice output;
        private readonly StandInDeviceList list;

        public int ProductID { get; }

        /// <summary>
        /// The instance part both collections' paths share (what the plug-in groups them by).
        /// </summary>
        public string Instance { get; }

        private XhcPendant(int productID, int inputLength)
        {
            ProductID = productID;
            Instance = "7&standin" + Interlocked.Increment(ref instances).ToString("x") + "&0";
            string path = @"\\?\hid#vid_10ce&pid_" + productID.ToString("x4") + "&mi_00&col{0:00}#" + Instance + "&{1:0000}#{{4d1e55b2-f16f-11cf-88cb-001111000030}}";
            input = new StandInHidDevice(string.Format(path, 1, 0), VendorID, productID, inputLength, 0);
            output = new StandInHidDevice(string.Format(path, 2, 1), VendorID, productID, 0, 8);
            list = StandInDeviceList.Install();
            list.Plug(input, output);
        }

        /// <summary>WHB04B: 8-byte input reports.</summary>
        public static XhcPendant PlugWhb04B() => new XhcPendant(Whb04BProductID, 8);

        /// <summary>WHB04-L: 6-byte input reports.</summary>
        public static XhcPendant PlugWhb04L() => new XhcPendant(Whb04LProductID, 6);

        /// <summary>
        /// Sends an input report as it is (report id 0x04 first).
        /// </summary>
        public void SendReport(params byte[] report)
        {
            input.InputReports.Add(report);
        }

        /// <summary>WHB04-L report: keys, axis switch code, wheel counts.</summary>
        public void SendWhb04L(byte key1, byte key2, byte axis, sbyte wheel)
        {
            SendReport(0x04, key1, key2, axis, unchecked((byte)wheel), 0);
        }

        /// <summary>WHB04B report: keys, feed knob and axis knob codes, wheel counts.</summary>
        public void SendWhb04B(byte key1, byte key2, byte feedKnob, byte axisKnob, sbyte wheel)
        {
            var report = new byte[] { 0x04, 0, key1, key2, feedKnob, axisKnob, unchecked((byte)wheel), 0 };
            report[7] = (byte)report.Take(7).Aggregate(0, (sum, b) => sum + b);
            SendReport(report);
        }

        public List<byte[]> FeatureReports
        {
            get { lock (output.FeatureReports) return output.FeatureReports.ToList(); }
        }

        /// <summary>
        /// Waits until count feature reports more than already taken arrived; the reports after the first skip ones.
        /// </summary>
        public List<byte[]> WaitFeatureReports(int skip, int count, int timeout = 5000)
        {
            var until = DateTime.Now.AddMilliseconds(timeout);
            lock (output.FeatureReports)
            {
                while (output.FeatureReports.Count < skip + count && DateTime.Now < until)
                    Monitor.Wait(output.FeatureReports, 100);
                return output.FeatureReports.Skip(skip).Take(count).ToList();
            }
        }

        public void Dispose()
        {
            list.Unplug(input, output);
        }
    }
}
