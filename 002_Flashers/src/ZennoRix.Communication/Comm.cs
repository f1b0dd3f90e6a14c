using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace ZennoRix.Communication
{
    // checks a received packet: parse gives it back, or null when it is not for this device
    public interface IPacketChecker
    {
        byte[] prepare(byte[] data);
        byte[] parse(byte[] data);
    }

    public class CommException : Exception
    {
        public CommException(string message) : base(message) { }
    }

    public class CommTimeoutException : CommException
    {
        public CommTimeoutException() : base("Timeout") { }
    }

    // datagrams to one device
    public class CommUDP
    {
        private UdpClient client;
        public int read_timeout = 1000;

        public bool open(string host, int port)
        {
            try
            {
                client = new UdpClient();
                client.Connect(host, port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void close()
        {
            if (client != null)
                client.Close();
            client = null;
        }

        public void send(byte[] data)
        {
            try
            {
                client.Send(data, data.Length);
            }
            catch (SocketException e)
            {
                throw new CommException(e.Message);
            }
        }

        public byte[] read()
        {
            client.Client.ReceiveTimeout = read_timeout;
            try
            {
                IPEndPoint from = null;
                return client.Receive(ref from);
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode == SocketError.TimedOut || e.SocketErrorCode == SocketError.WouldBlock)
                    throw new CommTimeoutException();
                throw new CommException(e.Message);
            }
        }
    }

    // bulk transfers with one USB device, found by VID, PID and serial number
    public class CommUSB
    {
        private UsbDevice device;
        private UsbEndpointReader reader;
        private UsbEndpointWriter writer;
        public int read_timeout = 1000;
        public int write_timeout = 1000;

        public bool open(ushort vid, ushort pid, string serial)
        {
            foreach (UsbRegistry r in UsbDevice.AllDevices.FindAll(new UsbDeviceFinder(vid, pid)))
            {
                if (r.Device.Info.SerialString == serial && r.Open(out device))
                {
                    reader = device.OpenEndpointReader(ReadEndpointID.Ep01);
                    writer = device.OpenEndpointWriter(WriteEndpointID.Ep01);
                    return true;
                }
            }
            return false;
        }

        public void close()
        {
            if (device != null)
                device.Close();
            device = null;
        }

        public void send(byte[] data)
        {
            int sent;
            LibUsbDotNet.Main.ErrorCode ec = writer.Write(data, write_timeout, out sent);
            if (ec != LibUsbDotNet.Main.ErrorCode.None || sent != data.Length)
                throw new CommException("USB write: " + ec);
        }

        public object read()
        {
            byte[] buffer = new byte[4096];
            int count;
            LibUsbDotNet.Main.ErrorCode ec = reader.Read(buffer, read_timeout, out count);
            if (ec == LibUsbDotNet.Main.ErrorCode.IoTimedOut)
                throw new CommTimeoutException();
            if (ec != LibUsbDotNet.Main.ErrorCode.None)
                throw new CommException("USB read: " + ec);
            Array.Resize(ref buffer, count);
            return buffer;
        }
    }

    // the FTDI devices by serial number, through the D2XX driver
    public class CommFTDI
    {
        [DllImport("FTD2XX.dll")]
        static extern unsafe uint FT_ListDevices(uint* p1, void* p2, uint p3);
        [DllImport("FTD2XX.dll")]
        static extern unsafe uint FT_ListDevices(void* p1, byte* p2, uint p3);

        public unsafe string[] GetPorts()
        {
            uint count = 0;
            if (FT_ListDevices(&count, (void*)null, 0x80000000) != 0)
                return new string[0];
            string[] ports = new string[count];
            byte* buf = stackalloc byte[64];
            for (uint i = 0; i < count; i++)
            {
                buf[0] = 0;
                FT_ListDevices((void*)i, buf, 0x40000001);
                ports[i] = Marshal.PtrToStringAnsi((IntPtr)buf);
            }
            return ports;
        }
    }
}
