// Stand-in for a BrilaDex controller board (a device: not rebuilt). It answers LAN discovery and the bootloader
// protocols as ZennoRix.Devices / ZennoRix.Flashers speak them, on 127.0.0.1 UDP, a pty serial port, the
// LibUsbDotNet stand-in (UDP) and the FTD2XX stand-in (TCP), and keeps the firmware image it was sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ZennoRix.Devices;

namespace BoardStandIn
{
    public class Board : IDisposable
    {
        public DevTypes Type;
        public uint Id;                 // 24-bit board id; the serial number is Type << 24 | Id
        public uint Version;            // major << 24 | minor << 16 | build; major 2 or 3 picks the flashing protocol
        public bool Bootloader = true;
        public int RejectWrites;        // the next writes are answered as a bad checksum (RESEND)
        public string ImageFile;        // written each time the stored image grows

        private readonly List<IDisposable> links = new List<IDisposable>();
        private readonly List<string> registrations = new List<string>();
        private byte[] image = new byte[0];
        private volatile bool disposed;

        public Board(DevTypes type, uint id, string version)
        {
            Type = type;
            Id = id & 0xFFFFFF;
            Version = new ZennoRix.Tools.FlashVer(version).VerInt;
        }

        public uint Serial { get { return (uint)Type << 24 | Id; } }

        public string VersionText { get { return new ZennoRix.Tools.FlashVer(Version).VerStr; } }

        public byte[] Image { get { lock (this) return (byte[])image.Clone(); } }

        #region Image
        private void Store(uint offset, byte[] data, int start, int count)
        {
            lock (this)
            {
                if (image.Length < offset + count)
                    Array.Resize(ref image, (int)offset + count);
                Array.Copy(data, start, image, offset, count);
                if (ImageFile != null)
                    File.WriteAllBytes(ImageFile, image);
            }
        }

        private void ClearImage()
        {
            lock (this) image = new byte[0];
        }

        private bool Reject()
        {
            lock (this) return RejectWrites > 0 && RejectWrites-- > 0;
        }
        #endregion

        #region LAN: discovery on 5001, flashing on 5002
        public void ServeUdp()
        {
            var discovery = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5001));
            var flashing = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5002));
            Datagrams(discovery, Discovery);
            Datagrams(flashing, Packet);
        }

        private byte[] Discovery(byte[] p)
        {
            if (Encoding.ASCII.GetString(p) != "5tW5")
                return null;
            var head = new byte[16];
            new byte[] { 127, 0, 0, 1, 255, 0, 0, 0 }.CopyTo(head, 4);   // address and mask
            // the bootloader reports "BL<type>,<serial>,<version>", the application "PLCM,<type>,LAN,<version>,<serial>"
            string id = Bootloader ? "BL" + Type + "," + Serial.ToString("X8") + "," + VersionText
                                   : "PLCM," + Type + ",LAN," + VersionText + "," + Serial.ToString("X8");
            var reply = new List<byte>(head);
            reply.AddRange(Encoding.ASCII.GetBytes(id));
            return reply.ToArray();
        }

        private void Datagrams(UdpClient socket, Func<byte[], byte[]> answer)
        {
            links.Add(socket);
            Run(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] reply = answer(socket.Receive(ref from));
                    if (reply != null)
                        socket.Send(reply, reply.Length, from);
                }
            });
        }
        #endregion

        #region USB through the LibUsbDotNet stand-in
        public void ServeUsb(ushort vid, ushort pid)
        {
            var socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Datagrams(socket, Packet);
            string product = (Bootloader ? "BL " : "") + Type + " " + VersionText + " (" + Serial.ToString("X8") + ")";
            Register("LIBUSB_STANDIN_DIR", "/tmp/libusb-standin", vid.ToString("x4") + "-" + pid.ToString("x4") + "-" + Serial.ToString("X8"),
                vid.ToString("x4") + " " + pid.ToString("x4") + " " + ((IPEndPoint)socket.Client.LocalEndPoint).Port + "\n" + product + "\n" + Serial.ToString("X8") + "\n");
        }

        private void Register(string variable, string fallback, string name, string content)
        {
            string dir = Environment.GetEnvironmentVariable(variable) ?? fallback;
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            registrations.Add(path);
        }
        #endregion

        #region Flashing packets (datagrams or serial)
        private byte[] Packet(byte[] p)
        {
            return (Version >> 24) == 2 ? PacketV2(p) : PacketV3(p);
        }

        // [command u32 ...]: 4-byte commands, or write = [2][offset][crc32 | 0x80000000 on the last][data]
        private byte[] PacketV2(byte[] p)
        {
            if (p.Length == 4)
            {
                var cmd = (FirmwareCode)p[0];
                if (cmd == FirmwareCode.system_boot)
                    ClearImage();
                if (cmd == FirmwareCode.bootmode)
                    return Encoding.ASCII.GetBytes(Type + " v" + VersionText);     // starts the firmware, which reports itself
                return Reply16((uint)cmd, 0);
            }
            if (p.Length < 12 || U32(p, 0) != (uint)FirmwareCode.write)
                return null;
            uint offset = U32(p, 4);
            if (Reject() || ((U32(p, 8) ^ Crc32(p, 12, p.Length - 12)) & 0x7FFFFFFF) != 0)
                return Reply16((uint)FirmwareCode.write, offset);
            Store(offset, p, 12, p.Length - 12);
            return Reply16((uint)FirmwareCode.write, offset + (uint)(p.Length - 12));
        }

        private static byte[] Reply16(uint cmd, uint next)
        {
            var r = new byte[16];
            Put32(cmd, r, 0);
            Put32(next, r, 12);
            return r;
        }

        // [serial 3][type][length u16][command][flag][offset u32 (write)][data] [crc8][0]
        private byte[] PacketV3(byte[] p)
        {
            if (p.Length < 10 || (U32(p, 0) & 0xFFFFFF) != Id || p[3] != (byte)Type)
                return null;
            int len = p[4] | p[5] << 8;
            var cmd = (FirmwareCode)p[6];
            byte status = 0;
            uint value = 0;
            if (p.Length != len + 2 || Crc8(p, len) != p[len])
                status = 6;
            else if (cmd == FirmwareCode.start)
                ClearImage();
            else if (cmd == FirmwareCode.read)
                value = Version;
            else if (cmd == FirmwareCode.write)
            {
                uint offset = U32(p, 8) & 0xFFFFFF;
                if (Reject())
                    status = 6;
                else
                {
                    Store(offset, p, 12, len - 12);
                    value = offset + (uint)(len - 12);
                }
            }
            var r = new byte[12];
            Put32(Serial, r, 0);
            r[5] = (byte)cmd;
            r[6] = status;
            Put32(value, r, 8);
            return r;
        }
        #endregion

        #region Serial through a pty
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int write(int fd, byte[] buf, IntPtr count);

        private class Fds : IDisposable
        {
            public int[] fds;
            public void Dispose() { foreach (int fd in fds) close(fd); }
        }

        // returns the serial port's name (the pty's slave side)
        public string ServeSerial()
        {
            int master = posix_openpt(2 | 0x100);                     // O_RDWR | O_NOCTTY
            grantpt(master);
            unlockpt(master);
            string port = Marshal.PtrToStringAnsi(ptsname(master));
            int keep = open(port, 2 | 0x100);                          // held so the pty stays up between the host's opens
            System.Diagnostics.Process.Start("stty", "-F " + port + " raw -echo").WaitForExit();
            links.Add(new Fds { fds = new[] { keep } });            // the master's reads end once no slave is open
            Run(() =>
            {
                var input = new List<byte>();
                var buf = new byte[4096];
                while (!disposed)
                {
                    int n = read(master, buf, (IntPtr)buf.Length);
                    if (n <= 0)
                    {
                        Thread.Sleep(10);
                        continue;
                    }
                    for (int i = 0; i < n; i++)
                        input.Add(buf[i]);
                    byte[] reply;
                    while ((reply = SerialInput(input)) != null)
                        if (reply.Length > 0)
                            write(master, reply, (IntPtr)reply.Length);
                }
                close(master);                                          // the fd number is reused once closed: only this thread uses it
            });
            return port;
        }

        // takes one whole request off the input; null while it is incomplete
        private byte[] SerialInput(List<byte> input)
        {
            if (input.Count == 0)
                return null;
            if (input.Count >= 4 && input[0] == (byte)Id && input[1] == (byte)(Id >> 8) && input[2] == (byte)(Id >> 16) && input[3] == (byte)Type)
            {
                if (input.Count < 6 || input.Count < (input[4] | input[5] << 8) + 2)
                    return null;
                return PacketV3(Take(input, (input[4] | input[5] << 8) + 2)) ?? new byte[0];
            }
            if (input[0] == 0x01)
            {
                // EngineBoot probe 01 00 00 <type> 08 00 00 00: the bootloader answers its own type with id and version
                if (input.Count < 8)
                    return null;
                byte[] f = Take(input, 8);
                if (!Bootloader || f[3] != (byte)Type)
                    return new byte[0];
                var r = new byte[12];
                Put32(Serial, r, 0);
                r[4] = 8;
                Put32(Version, r, 8);
                return r;
            }
            if (input[0] == 0x5A)
            {
                if (input.Count < 3 || input.Count < 2 + input[2])
                    return null;
                return Frame(Take(input, 2 + input[2]));
            }
            int end = input.FindIndex(b => b == '\r' || b == '\n');
            if (end < 0)
                return null;
            // Mono's SerialPort.Read(char[]) returns only once the whole count came (.NET's returns what is there):
            // a text reply is padded with spaces to the 1024 characters the host reads, so that it runs under Mono
            string reply = AsciiLine(Encoding.ASCII.GetString(Take(input, end + 1)).Trim());
            return Encoding.ASCII.GetBytes(reply.Length > 0 ? reply.PadRight(1024) : reply);
        }

        // binary bootloader frame 5A A5 <len> <cmd> ... <crc-itt big-endian>
        private byte[] Frame(byte[] f)
        {
            if (CrcItt(f, 2, f.Length - 2) != 0)
                return new byte[0];
            switch ((FrameCommand)f[3])
            {
                case FrameCommand.ReadInfo: return MakeFrame(f[3], Serial);
                case FrameCommand.ReadVer: return MakeFrame(f[3], Version);
                case FrameCommand.Erase_flash_n_bootgen: Bootloader = true; return f;
                default: return f;                                        // Ping: echoed
            }
        }

        private static byte[] MakeFrame(byte cmd, uint value)
        {
            var f = new byte[] { 0x5A, 0xA5, 8, cmd, (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value, 0, 0 };
            ushort c = CrcItt(f, 2, 6);
            f[8] = (byte)(c >> 8);
            f[9] = (byte)c;
            return f;
        }

        private string AsciiLine(string line)
        {
            string nl = Environment.NewLine;
            if (line.StartsWith("*TN"))
                return "BTLoad" + Serial.ToString("X8") + nl + "BTLoad helper " + VersionText + nl;
            if (Bootloader)
                return "";
            if (line == "isBin")
                return "$isBin\r\n0\r\n";
            if (line == "disc")
                return "$disc\r\n" + Serial.ToString("X8") + "\r\n";
            if (line == "VER")
                return "$VER\r\n" + VersionText + "\r\n";
            if (line == "boot")
                Bootloader = true;
            return "";
        }
        #endregion

        #region FTDI through the FTD2XX stand-in: the text bootloader (uuencoded writes)
        public void ServeFtdi(string serialNumber)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            links.Add(new Stopper(listener.Stop));
            Register("FTD2XX_STANDIN_DIR", "/tmp/ftd2xx-standin", serialNumber, ((IPEndPoint)listener.LocalEndpoint).Port + "\n");
            Run(() =>
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    Run(() => TextSession(c));
                }
            });
        }

        private class Stopper : IDisposable
        {
            readonly Action stop;
            public Stopper(Action stop) { this.stop = stop; }
            public void Dispose() { stop(); }
        }

        private void TextSession(TcpClient client)
        {
            using (client)
            {
                client.NoDelay = true;                                  // replies go at once, as over USB
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                byte[] chunk = null;
                uint address = 0;
                int received = 0, lines = 0;
                uint sum = 0;
                bool bad = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.TrimEnd('\r');
                    if (chunk != null && (lines == 20 || received == chunk.Length))
                    {
                        // checksum of the lines since the last one
                        bad |= line != sum.ToString();
                        sum = 0;
                        lines = 0;
                        if (received < chunk.Length)
                            continue;
                        if (bad || Reject())
                            writer.WriteLine("RESEND");
                        else
                        {
                            Store(address, chunk, 0, chunk.Length);
                            writer.WriteLine("OK");
                            chunk = null;
                        }
                        received = 0;
                        bad = false;
                        continue;
                    }
                    int n = line.Length > 0 ? (line[0] - 0x20) & 0x3F : 0;
                    if (chunk != null && line.Length == 1 + (n + 2) / 3 * 4 && received + n <= chunk.Length)
                    {
                        for (int i = 0; i < n; i++)
                        {
                            int k = 1 + i / 3 * 4, s = i % 3;
                            int v = ((line[k + s] - 0x20) & 0x3F) << (2 + 2 * s) | ((line[k + s + 1] - 0x20) & 0x3F) >> (4 - 2 * s);
                            chunk[received++] = (byte)v;
                            sum += (byte)v;
                        }
                        lines++;
                        continue;
                    }
                    chunk = null;
                    string[] w = line.Split(' ');
                    if (w[0] == "?")
                        writer.WriteLine(Bootloader ? "Synchronized" : "Application");
                    else if (w[0] == "boot")
                        Bootloader = true;
                    else if (w[0] == "U")
                        writer.WriteLine("0");
                    else if (w[0] == "W" && w.Length == 3)
                    {
                        address = uint.Parse(w[1]);
                        chunk = new byte[int.Parse(w[2])];
                        received = lines = 0;
                        sum = 0;
                        bad = false;
                        writer.WriteLine("0");
                    }
                }
            }
        }
        #endregion

        #region Helpers
        private enum FirmwareCode { system_boot = 1, write = 2, devmode = 3, bootmode = 4, start = 5, read = 6, end = 7 }

        private void Run(ThreadStart body)
        {
            new Thread(() =>
            {
                try { body(); }
                catch (Exception) { }                                   // link closed by Dispose
            }) { IsBackground = true }.Start();
        }

        private static byte[] Take(List<byte> input, int count)
        {
            byte[] r = input.GetRange(0, count).ToArray();
            input.RemoveRange(0, count);
            return r;
        }

        private static uint U32(byte[] p, int o)
        {
            return (uint)(p[o] | p[o + 1] << 8 | p[o + 2] << 16 | p[o + 3] << 24);
        }

        private static void Put32(uint v, byte[] p, int o)
        {
            for (int i = 0; i < 4; i++)
                p[o + i] = (byte)(v >> (8 * i));
        }

        private static uint Crc32(byte[] p, int o, int n)
        {
            uint c = 0xFFFFFFFF;
            for (int i = o; i < o + n; i++)
            {
                c ^= p[i];
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? c >> 1 ^ 0xEDB88320 : c >> 1;
            }
            return ~c;
        }

        private static byte Crc8(byte[] p, int n)
        {
            int c = 0;
            for (int i = 0; i < n; i++)
            {
                c ^= p[i];
                for (int k = 0; k < 8; k++)
                    c = (c & 0x80) != 0 ? (c << 1 ^ 0x07) & 0xFF : c << 1 & 0xFF;
            }
            return (byte)c;
        }

        private static ushort CrcItt(byte[] p, int o, int n)
        {
            int c = 0xFFFF;
            for (int i = o; i < o + n; i++)
            {
                c ^= p[i] << 8;
                for (int k = 0; k < 8; k++)
                    c = (c & 0x8000) != 0 ? (c << 1 ^ 0x1021) & 0xFFFF : c << 1 & 0xFFFF;
            }
            return (ushort)c;
        }
        #endregion

        public void Dispose()
        {
            disposed = true;
            foreach (IDisposable l in links)
                l.Dispose();
            foreach (string r in registrations)
                File.Delete(r);
        }
    }
}
