// Stand-in for LibUsbDotNet 2.x (not served): lists this machine's USB devices from /sys/bus/usb/devices,
// plus the boards that stubs/BoardStandIn registers in LIBUSB_STANDIN_DIR (default /tmp/libusb-standin);
// bulk transfers with those boards go as UDP datagrams on 127.0.0.1. Real devices are listed only, not opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LibUsbDotNet.LibUsb;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public class UsbDeviceInfo
    {
        public string ProductString { get; internal set; }
        public string SerialString { get; internal set; }
    }

    public class UsbDevice
    {
        internal int port;
        internal UdpClient link;

        public UsbDeviceInfo Info { get; internal set; }

        public static UsbRegDeviceList AllDevices
        {
            get
            {
                var list = new UsbRegDeviceList();
                if (Directory.Exists("/sys/bus/usb/devices"))
                    foreach (string d in Directory.GetDirectories("/sys/bus/usb/devices"))
                        if (File.Exists(Path.Combine(d, "idVendor")))
                            list.Add(new LibUsbRegistry(Hex(Read(d, "idVendor")), Hex(Read(d, "idProduct")), Read(d, "product"), Read(d, "serial"), 0));
                string dir = Environment.GetEnvironmentVariable("LIBUSB_STANDIN_DIR") ?? "/tmp/libusb-standin";
                if (Directory.Exists(dir))
                    foreach (string f in Directory.GetFiles(dir))
                    {
                        // lines: "vid pid udp-port", product, serial
                        string[] l = File.ReadAllLines(f);
                        string[] n = l[0].Split(' ');
                        list.Add(new LibUsbRegistry(Hex(n[0]), Hex(n[1]), l[1], l[2], int.Parse(n[2])));
                    }
                return list;
            }
        }

        static string Read(string dir, string name)
        {
            string p = Path.Combine(dir, name);
            return File.Exists(p) ? File.ReadAllText(p).Trim() : "";
        }

        static int Hex(string s)
        {
            return Convert.ToInt32(s, 16);
        }

        public UsbEndpointReader OpenEndpointReader(ReadEndpointID id)
        {
            return new UsbEndpointReader(this);
        }

        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID id)
        {
            return new UsbEndpointWriter(this);
        }

        public bool Close()
        {
            if (link != null)
                link.Close();
            link = null;
            return true;
        }
    }

    public class UsbEndpointWriter
    {
        readonly UsbDevice device;

        internal UsbEndpointWriter(UsbDevice device)
        {
            this.device = device;
        }

        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
        {
            transferLength = 0;
            if (device.link == null)
                return ErrorCode.DeviceNotFound;
            device.link.Client.SendTimeout = timeout;
            transferLength = device.link.Send(buffer, buffer.Length);
            return ErrorCode.None;
        }
    }

    public class UsbEndpointReader
    {
        readonly UsbDevice device;

        internal UsbEndpointReader(UsbDevice device)
        {
            this.device = device;
        }

        public ErrorCode Read(byte[] buffer, int timeout, out int transferLength)
        {
            transferLength = 0;
            if (device.link == null)
                return ErrorCode.DeviceNotFound;
            device.link.Client.ReceiveTimeout = timeout;
            try
            {
                IPEndPoint from = null;
                byte[] data = device.link.Receive(ref from);
                transferLength = Math.Min(data.Length, buffer.Length);
                Array.Copy(data, buffer, transferLength);
                return ErrorCode.None;
            }
            catch (SocketException e)
            {
                return e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock
                    ? ErrorCode.IoTimedOut : ErrorCode.IoError;
            }
        }
    }
}

namespace LibUsbDotNet.Main
{
    public enum ErrorCode { None = 0, IoError = -1, DeviceNotFound = -4, IoTimedOut = -7 }

    public enum ReadEndpointID : byte { Ep01 = 0x81 }

    public enum WriteEndpointID : byte { Ep01 = 0x01 }

    public class UsbDeviceFinder
    {
        public int Vid { get; private set; }
        public int Pid { get; private set; }

        public UsbDeviceFinder(int vid, int pid)
        {
            Vid = vid;
            Pid = pid;
        }
    }

    public abstract class UsbRegistry
    {
        public int Vid { get; protected set; }
        public int Pid { get; protected set; }
        public abstract UsbDevice Device { get; }
        public abstract bool Open(out UsbDevice device);
    }

    public class UsbRegDeviceList : List<UsbRegistry>
    {
        public UsbRegDeviceList FindAll(UsbDeviceFinder finder)
        {
            var res = new UsbRegDeviceList();
            foreach (UsbRegistry r in this)
                if (r.Vid == finder.Vid && r.Pid == finder.Pid)
                    res.Add(r);
            return res;
        }
    }
}

namespace LibUsbDotNet.LibUsb
{
    public class LibUsbRegistry : UsbRegistry
    {
        readonly UsbDevice device;

        internal LibUsbRegistry(int vid, int pid, string product, string serial, int port)
        {
            Vid = vid;
            Pid = pid;
            device = new UsbDevice { Info = new UsbDeviceInfo { ProductString = product, SerialString = serial }, port = port };
        }

        public override UsbDevice Device { get { return device; } }

        public override bool Open(out UsbDevice opened)
        {
            opened = null;
            if (device.port == 0)
                return false;
            opened = new UsbDevice { Info = device.Info, port = device.port, link = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)) };
            opened.link.Connect(IPAddress.Loopback, device.port);
            return true;
        }
    }
}
