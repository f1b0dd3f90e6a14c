// Stand-in for USB HID pendants (devices, not rebuilt): it puts itself in HidSharp's place as the local device list
// (DeviceList.Local), listing this machine's HID devices and the stand-in pendants plugged in. A pendant shows up as its
// two HID collections (input and output channel) with Windows-style paths, as XHC pendants do there.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using HidSharp;

namespace PendantStandIn
{
    public class StandInDeviceList : DeviceList
    {
        private static readonly object InstallLock = new object();
        private static StandInDeviceList installed;
        private readonly DeviceList machine;
        private readonly List<HidDevice> plugged = new List<HidDevice>();

        private StandInDeviceList(DeviceList machine)
        {
            this.machine = machine;
        }

        /// <summary>
        /// The stand-in list, put in place of HidSharp's local device list on first use.
        /// </summary>
        public static StandInDeviceList Install()
        {
            lock (InstallLock)
            {
                if (installed == null)
                {
                    installed = new StandInDeviceList(Local);
                    typeof(DeviceList).GetProperty("Local", BindingFlags.Public | BindingFlags.Static).GetSetMethod(true).Invoke(null, new object[] { installed });
                }
                return installed;
            }
        }

        public override bool AreDriversBeingInstalled => machine.AreDriversBeingInstalled;

        public override IEnumerable<Device> GetAllDevices()
        {
            lock (plugged)
                return machine.GetAllDevices().Concat(plugged.ToList()).ToList();
        }

        public void Plug(params HidDevice[] devices)
        {
            lock (plugged)
                plugged.AddRange(devices);
            RaiseChanged();
        }

        public void Unplug(params HidDevice[] devices)
        {
            lock (plugged)
                plugged.RemoveAll(devices.Contains);
            RaiseChanged();
        }
    }

    /// <summary>
    /// One HID collection of a stand-in pendant: its ids, report lengths and the stream it opens.
    /// </summary>
    public class StandInHidDevice : HidDevice
    {
        private readonly string path;
        private readonly int vendorID, productID, inputLength, featureLength;

        internal readonly BlockingCollection<byte[]> InputReports = new BlockingCollection<byte[]>();
        internal readonly List<byte[]> FeatureReports = new List<byte[]>();

        public StandInHidDevice(string path, int vendorID, int productID, int inputLength, int featureLength)
        {
            this.path = path;
            this.vendorID = vendorID;
            this.productID = productID;
            this.inputLength = inputLength;
            this.featureLength = featureLength;
        }

        public override string DevicePath => path;
        public override int VendorID => vendorID;
        public override int ProductID => productID;
        public override int ReleaseNumberBcd => 0x0100;
        public override int GetMaxInputReportLength() => inputLength;
        public override int GetMaxOutputReportLength() => 0;
        public override int GetMaxFeatureReportLength() => featureLength;
        public override string GetFileSystemName() => path;
        public override string GetManufacturer(GetStringFlags flags = GetStringFlags.None) => "XHC (stand-in)";
        public override string GetProductName(GetStringFlags flags = GetStringFlags.None) => productID.ToString("X4");
        public override string GetSerialNumber(GetStringFlags flags = GetStringFlags.None) => path;

        protected override DeviceStream OpenDeviceDirectly(OpenConfiguration openConfig)
        {
            return new StandInHidStream(this);
        }
    }

    internal class StandInHidStream : HidStream
    {
        private readonly StandInHidDevice device;
        private readonly CancellationTokenSource closed = new CancellationTokenSource();

        public StandInHidStream(StandInHidDevice device)
            : base(device)
        {
            this.device = device;
            ReadTimeout = Timeout.Infinite;
        }

        public override int ReadTimeout { get; set; }
        public override int WriteTimeout { get; set; }

        public override int Read(byte[] buffer, int offset, int count)
        {
            byte[] report;
            try
            {
                if (!device.InputReports.TryTake(out report, ReadTimeout, closed.Token))
                    throw new TimeoutException();
            }
            catch (OperationCanceledException)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            int length = Math.Min(count, report.Length);
            Array.Copy(report, 0, buffer, offset, length);
            return length;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new IOException("The pendant has no output reports");
        }

        public override void GetFeature(byte[] buffer, int offset, int count)
        {
            throw new IOException("The pendant has no feature reports to read");
        }

        public override void SetFeature(byte[] buffer, int offset, int count)
        {
            var report = new byte[count];
            Array.Copy(buffer, offset, report, 0, count);
            lock (device.FeatureReports)
            {
                device.FeatureReports.Add(report);
                Monitor.PulseAll(device.FeatureReports);
            }
        }

        protected override void Dispose(bool disposing)
        {
            closed.Cancel();
            base.Dispose(disposing);
        }
    }
}
