using System;
using System.IO;
using System.Threading;
using BrilaDex.GUI.Shared.Models;
using HidSharp;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// Reads the input reports of a pendant's input channel on a thread of its own. A report of another length
    /// than the channel's or with another report id (0x04) is ignored.
    /// </summary>
    public abstract class ShuttleReceiver : IShuttleReceiver
    {
        private const byte InputReportId = 0x04;

        private readonly ShuttleInfo device;
        private readonly HidDevice inputChannel;
        private HidStream stream;
        private Thread thread;
        private volatile bool running;

        protected readonly byte Day;

        public event EventHandler<EventArgs<ShuttleState>> DeviceStateChanged;

        protected ShuttleReceiver(ShuttleInfo device, HidDevice inputChannel, byte day)
        {
            this.device = device;
            this.inputChannel = inputChannel;
            Day = day;
        }

        public void Start()
        {
            stream = inputChannel.Open();
            stream.ReadTimeout = Timeout.Infinite;
            running = true;
            thread = new Thread(ReadReports) { IsBackground = true, Name = "Pendant input " + device.ProductID.ToString("X4") };
            thread.Start();
        }

        private void ReadReports()
        {
            var report = new byte[inputChannel.GetMaxInputReportLength()];
            while (running)
            {
                int length;
                try
                {
                    length = stream.Read(report, 0, report.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    return;
                }

                if (length != report.Length || report[0] != InputReportId)
                    continue;

                var packet = Decode(report);
                if (packet != null)
                    DeviceStateChanged?.Invoke(this, new EventArgs<ShuttleState>(new ShuttleState(device, packet)));
            }
        }

        /// <summary>
        /// The state packet of a report; null when the report holds a code the pendant doesn't send.
        /// </summary>
        protected abstract ShuttleStatePacket Decode(byte[] report);

        public void Dispose()
        {
            running = false;
            stream?.Dispose();
        }
    }

    /// <summary>
    /// Sends the feature reports of output frames to a pendant's output channel.
    /// </summary>
    public abstract class ShuttleTransmitter : IShuttleTransmitter
    {
        protected const byte FeatureReportId = 0x06;

        private readonly HidStream stream;
        private readonly object sendLock = new object();
        protected readonly byte Day;

        protected ShuttleTransmitter(HidDevice outputChannel, byte day)
        {
            stream = outputChannel.Open();
            Day = day;
        }

        public void SendPacket(object packet)
        {
            var reports = Encode(packet);
            if (reports == null)
                return;
            lock (sendLock)
            {
                foreach (var report in reports)
                    stream.SetFeature(report);
            }
        }

        protected abstract System.Collections.Generic.IEnumerable<byte[]> Encode(object packet);

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
