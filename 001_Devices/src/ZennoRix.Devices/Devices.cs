/*
 * Finds devices by UDP broadcast and by USB, and describes each one as a DevDescr subclass that
 * carries media-specific addressing. UDP search binds one non-blocking socket per IPv4 address of
 * the selected interfaces, broadcasts a fixed probe to port 5001, waits half a second, then drains
 * each socket's replies into IPDevDescr objects filtered by family. USB search lists registered
 * devices matching a vendor and product id and builds USBDevDescr ids from their product and
 * serial strings. FTDI, UART, IP and USB descriptors each add their own fields to the shared base.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using ZennoRix.Tools;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.IO.Ports;
using System.Management;
using System.Net.Mail;
using System.Timers;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using LibUsbDotNet.LibUsb;

namespace ZennoRix.Devices
{
    public class DiscoveryUDP
    {
        // where discovery and broadcast flashing send to; the ZENNORIX_BROADCAST setting points it at 127.0.0.1 (runs, tests)
        public static IPAddress BroadcastAddress = IPAddress.Parse(Environment.GetEnvironmentVariable("ZENNORIX_BROADCAST") ?? "255.255.255.255");

        public static List<DevDescr> Search()
        {
            // DevFamily.Any turns the family filter off.
            return DiscoveryUDP.Search(DevFamily.Any);
        }

        public static List<DevDescr> Search(DevFamily a_family)
        {
            byte[] i_packet = { 53, 116, 87, 53 };

            List<IPAddress> ifaces = new List<IPAddress>();
            foreach (NetworkInterface f in NetworkInterface.GetAllNetworkInterfaces())
            {
                // With a loopback broadcast address only loopback interfaces are used, otherwise
                // only wireless and Ethernet ones; every IPv4 unicast address on them gets its own
                // socket.
                if (IPAddress.IsLoopback(BroadcastAddress) ? f.NetworkInterfaceType == NetworkInterfaceType.Loopback :
                    f.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ||
                    f.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                {
                    foreach (UnicastIPAddressInformation ip in f.GetIPProperties().UnicastAddresses)
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            ifaces.Add(ip.Address);
                }
            }

            // Sized for every address; when a bind fails k is not advanced and the next address
            // reuses that slot, so unused slots stay null at the end.
            Socket[] udpSockets = new Socket[ifaces.Count];

            // initial discovey send
            int k = 0;
            foreach (IPAddress f in ifaces)
            {
                udpSockets[k] = new Socket( AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );
                // Port 0 lets the system choose the source port; binding to the interface address
                // ties the probe and its replies to that adapter.
                IPEndPoint ep = new IPEndPoint(f, 0);
                try
                {
                    udpSockets[k].Bind(ep);
                }
                catch
                {
                    udpSockets[k].Close();
                    udpSockets[k] = null;
                    continue;
                }
                udpSockets[k].EnableBroadcast = true;
                // Non-blocking, so once a socket's queue is empty ReceiveFrom throws instead of
                // waiting, which ends the read loop below.
                udpSockets[k].Blocking = false;
                udpSockets[k].SendTo(i_packet, new IPEndPoint(BroadcastAddress, 5001));
                k++;
            }

            // The only wait: devices must answer within these 500 ms, and later replies are never
            // read.
            Thread.Sleep(500);

            List<DevDescr> rv = new List<DevDescr>();

            // One buffer is reused for every reply on every socket.
            byte[] buffer = new byte[3000];
            int rbytes;

            foreach (Socket udpSock in udpSockets)
            {
                if (udpSock != null)
                {
                 // Any exception, including the would-block one from an empty queue, stops reading
                 // this socket; the finally closes it either way.
                 try{
                    EndPoint from = new IPEndPoint(IPAddress.Any, 5001);
                    while ((rbytes = udpSock.ReceiveFrom(buffer, ref from)) != 0)
                    {
                        // A reply over 16 bytes whose first 16 bytes hold a byte below 27 or at
                        // 128 or above is taken to have a 16-byte binary header before the ASCII
                        // id. Example: a 40-byte reply starting with byte 0 gives an id from bytes
                        // 16 to 39.
                        bool cli = false;
                        if (rbytes > 16)
                            for (int i = 0; !cli && i < 16; i++)
                                cli = buffer[i] < 27 || buffer[i] >= 128;
                        int soff = cli ? 16 : 0;
                        string id = System.Text.Encoding.ASCII.GetString(buffer, soff, rbytes - soff);
                        // With a header, Convertor.ToUInt32 reads the device address at offset 4
                        // and its mask at offset 8; without one both are 0, and ip == 0 is passed
                        // below as the DHCP flag.
                        uint ip = (uint)(cli ? Convertor.ToUInt32(buffer, 4) : 0);
                        uint mask = (uint)(cli ? Convertor.ToUInt32(buffer, 8) : 0);

                        // The interface address and mask come from the local endpoint of the
                        // socket that got the reply, pairing each device with the adapter it
                        // answered on.
                        IPDevDescr dd = new IPDevDescr(id,
                            ((IPEndPoint)from).Address,
                            Convertor.LongToIPAddr(mask, true),
                            ((IPEndPoint)udpSock.LocalEndPoint).Address,
                            GetInterfaceMask(((IPEndPoint)udpSock.LocalEndPoint).Address), ip == 0);
                        // Kept when any family was asked for or the parsed family matches.
                        if (a_family == DevFamily.Any || a_family == dd.Family)
                            rv.Add(dd);
                        if (a_family == DevFamily.Unknown && dd.Family == DevFamily.Unknown)
                            rv.Add(dd);
                    }
                }
                catch (System.Exception ex) { }
                finally { udpSock.Close(); }
              }
            }

            return rv;
        }

        /// <summary>
        /// Matches the address by value against every IPv4 unicast address of every interface and
        /// returns that interface's mask; the exception when nothing matches is caught by the
        /// receive loop in Search.
        /// </summary>
        private static IPAddress GetInterfaceMask(object o)
        {
            foreach (NetworkInterface i in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation ip in i.GetIPProperties().UnicastAddresses)
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        if (o.Equals(ip.Address))
                            return ip.IPv4Mask;
            }
            throw new ArgumentException(String.Format("Can't find socket source IP{0} in interface list", o));
        }
    }

    public class DiscoveryUSB
    {
        public static List<DevDescr> Search(UInt16 a_vid, UInt16 a_pid, DevFamily aFamily)
        {
            List<DevDescr> res = new List<DevDescr>();

            // LibUsbDotNet's registry list is filtered by vendor and product id.
            UsbRegDeviceList plugged_devices = UsbDevice.AllDevices.FindAll(new UsbDeviceFinder(a_vid, a_pid));

            int i = 0;
            foreach (UsbRegistry u in plugged_devices)
            { 
                // A device whose info or strings can't be read throws and is skipped.
                try
                {
                    // The id has the form "<product> SN:<serial>[]", e.g. "Board SN:1234[]".
                    USBDevDescr devd = new USBDevDescr(u.Device.Info.ProductString + " SN:" + u.Device.Info.SerialString + "[]", a_vid, a_pid);
                    if (devd.Family == aFamily || aFamily == DevFamily.Any)
                    {
                        res.Add(devd);
                        i++;
                    }
                }
                catch { }
            }
            return res;
        }
    }

    public class FTDIDevDescr : DevDescr
    {
        uint flashVersion;
        
        public  uint FlashVersion { get { return flashVersion; } }

        public FTDIDevDescr(DevTypes a_type, FlashVer a_version, string a_serial, bool a_bootloader)
            : base(a_type, DevMediaType.FTDI, a_version, a_serial, a_bootloader)
        {
            // Keeps the integer form of the firmware version for the FlashVersion property.
            flashVersion = a_version.VerInt;
        }

        /// <summary>
        /// Reads and writes the base's bootloader flag directly.
        /// </summary>
        public override bool BLMode
        {
            get { return mBootloader;  }
            set { mBootloader = value; }
        }
    }


    // IP device description
    public class IPDevDescr : DevDescr
    {
        IPAddress device;
        IPAddress deviceSubnetMask;
        IPAddress iface;
        IPAddress ifaceSubnetMask;
        bool      DHCPEnabled;

        public IPAddress Address { get { return device; } }
        public IPAddress DevSubnetMask { get { return deviceSubnetMask; } }
        public IPAddress Interface { get { return iface; } }
        public IPAddress InterfaceSubnetMask { get { return ifaceSubnetMask; } }
        public bool DHCP { get { return DHCPEnabled; } }

        public IPDevDescr(string a_id, IPAddress a_device, IPAddress a_device_mask, IPAddress a_iface, IPAddress a_iface_mask, bool a_dhcp)
            : base(a_id)
        {
            // Media is set after base(a_id) runs, marking the descriptor as Ethernet.
            meMedia = DevMediaType.Ethernet;
            device = a_device;
            deviceSubnetMask = a_device_mask;
            iface = a_iface;
            ifaceSubnetMask = a_iface_mask;
            // True when the reply had no header or a zero device address.
            DHCPEnabled = a_dhcp;
        }
    };

    // UART device description
    public class UARTDevDescr : DevDescr, IEquatable<UARTDevDescr>
    {
        string portName;
        bool   isBinaryProto;

        public string PortName
        {
            get { return portName; }
            private set { portName = value; }
        }
        public bool IsBinaryProto
        {
            get { return isBinaryProto; }
            private set { isBinaryProto = value; }
        }

        public UARTDevDescr(DevTypes a_type, DevMediaType a_media, FlashVer a_version, uint a_serial, bool a_bootloader, string a_port, bool a_binary)
            : base(a_type, a_media, a_version, a_serial, a_bootloader)
        {
            portName = a_port;
            isBinaryProto = a_binary;
        }

        public bool Equals(UARTDevDescr other)
        {
            // Equal only if the base parts match, the protocol flag matches and the port names
            // match ignoring case, e.g. "COM3" and "com3".
            if ((other != null && base.Equals(other) && (IsBinaryProto == other.IsBinaryProto) && PortName.Equals(other.PortName, StringComparison.OrdinalIgnoreCase)))
                return true;

            return false;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as UARTDevDescr);
        }

        public override int GetHashCode()
        {
            // Starts from the base hash and XORs in the port name, when not null or empty, and the
            // protocol flag.
            int hash = base.GetHashCode();
            if (!string.IsNullOrEmpty(PortName))
                hash ^= PortName.GetHashCode();
            hash ^= IsBinaryProto.GetHashCode();

            return hash;
        }
    }

    // USB device description
    public class USBDevDescr : DevDescr
    {
        UInt16 _vid;
        UInt16 _pid;

        public UInt16 VID { get { return _vid; } }
        public UInt16 PID { get { return _pid; } }

        public USBDevDescr(string a_id, UInt16 a_vid, UInt16 a_pid)
            : base(a_id)
        {
            // Media is set after base(a_id) runs, marking the descriptor as USB; the vendor and
            // product ids are kept for later use.
            meMedia = DevMediaType.USB;
            _vid = a_vid;
            _pid = a_pid;
        }
    }
}
