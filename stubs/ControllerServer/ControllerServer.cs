// Stand-in for the machine's controller server (the BrilaDex server that commands the CNC machine; not rebuilt).
// It speaks the GUI's binary protocol on 127.0.0.1: frames of u16 length, u8 command, u8 modifiers, payload.
// It keeps a value for each control, answers a subscription with the current values, applies button, value and
// text pushes and sends the changed values to the subscribers, sends pin states, asks for an announced file and
// takes it on the side channel whose port it publishes (PMID.FileGCodeOutPortID), serves it back on
// PMID.FileGCodeInPortID and its G0/G1 moves as toolpath records on PMID.File3DPortID, keeps the access-control
// password and read-only mode, and answers the UDP discovery on loopback. The licence level (PMID.LicenseTypeID)
// is the lowest (Lite) unless a test sets another.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Stubs.ControllerServer
{
    public class ControllerServer : IDisposable
    {
        public const int DiscoveryPort = 5009;
        public const int PeriphCount = 59;
        public const int MotorCount = 6;
        public const int MotorPeriphCount = 6;
        static readonly byte[] DiscoveryMagic = { 0xC6, 0x53, 0xFA, 0x47 };

        readonly object _lock = new object();
        readonly Dictionary<int, double> _values = new Dictionary<int, double>();
        readonly Dictionary<int, string> _strings = new Dictionary<int, string>();
        readonly List<Client> _clients = new List<Client>();
        readonly Dictionary<string, uint> _announced = new Dictionary<string, uint>();
        readonly uint[] _pinWords = new uint[(PeriphCount + 31) / 32 + (MotorCount * MotorPeriphCount + 31) / 32];
        TcpListener _listener, _uploadListener, _downloadListener, _modelListener;
        UdpClient _discovery;
        byte[] _password = new byte[16];
        bool _readonly;
        volatile bool _stopped;

        public int Port { get; private set; }
        public CMDModifiers LastButtonModifiers { get; private set; }
        public byte[] CurrentFile { get; private set; }

        public ControllerServer(int port)
        {
            Port = port;
            LicenseLevel = 0;
        }

        /// <summary>The licence level the server reports (control 2202); 0 is the lowest, Lite.</summary>
        public double LicenseLevel
        {
            get { return GetValue(PMID.LicenseTypeID); }
            set { SetValue(PMID.LicenseTypeID, value); }
        }

        public void Start()
        {
            _listener = Listen(Port);
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            _uploadListener = Listen(0);
            _downloadListener = Listen(0);
            _modelListener = Listen(0);
            SetValue(PMID.FileGCodeOutPortID, ((IPEndPoint)_uploadListener.LocalEndpoint).Port);
            SetValue(PMID.FileGCodeInPortID, ((IPEndPoint)_downloadListener.LocalEndpoint).Port);
            SetValue(PMID.File3DPortID, ((IPEndPoint)_modelListener.LocalEndpoint).Port);
            try
            {
                _discovery = new UdpClient(new IPEndPoint(IPAddress.Loopback, DiscoveryPort));
                Run(DiscoveryLoop);
            }
            catch (SocketException ex)
            {
                Console.WriteLine("Discovery not answered: " + ex.Message);
            }
            Run(AcceptLoop);
            Run(UploadLoop);
            Run(() => ServeLoop(_downloadListener, file => file));
            Run(() => ServeLoop(_modelListener, Toolpath));
        }

        public void Dispose()
        {
            _stopped = true;
            foreach (var l in new[] { _listener, _uploadListener, _downloadListener, _modelListener })
                if (l != null) l.Stop();
            if (_discovery != null) _discovery.Close();
            lock (_lock)
            {
                foreach (var c in _clients) c.Socket.Close();
                _clients.Clear();
            }
        }

        static TcpListener Listen(int port)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            return l;
        }

        static void Run(ThreadStart loop)
        {
            new Thread(loop) { IsBackground = true }.Start();
        }

        static int Key(PMControlType type, int index)
        {
            return ((int)type << 16) | index;
        }

        public double GetValue(CompositeID id)
        {
            lock (_lock)
            {
                double v;
                return _values.TryGetValue(Key(id.ControlType, id.IndexNumber), out v) ? v : 0;
            }
        }

        /// <summary>Sets a control value and sends it to the clients subscribed to it.</summary>
        public void SetValue(CompositeID id, double value)
        {
            SetValue(Key(id.ControlType, id.IndexNumber), value);
        }

        void SetValue(int key, double value)
        {
            lock (_lock)
            {
                _values[key] = value;
                foreach (var c in _clients.Where(c => c.Subscribed.Contains(key)))
                    Send(c, PMCommand.MotorControlsData, 0, ControlInfo(key));
            }
        }

        void SetString(int key, string value)
        {
            lock (_lock)
            {
                _strings[key] = value;
                foreach (var c in _clients.Where(c => c.Subscribed.Contains(key)))
                    Send(c, PMCommand.ActionOnControl, 0, StringInfo(key));
            }
        }

        /// <summary>Sets a peripheral pin (PeriphType index) and sends the pin states to the subscribers.</summary>
        public void SetPin(int periph, bool active)
        {
            SetBit(periph, active);
        }

        /// <summary>Sets a motor pin (MotorPeriphType index) of a motor and sends the pin states to the subscribers.</summary>
        public void SetMotorPin(int motor, int periph, bool active)
        {
            SetBit((PeriphCount + 31) / 32 * 32 + motor * MotorPeriphCount + periph, active);
        }

        void SetBit(int bit, bool active)
        {
            lock (_lock)
            {
                if (active) _pinWords[bit / 32] |= 1u << (bit % 32);
                else _pinWords[bit / 32] &= ~(1u << (bit % 32));
                foreach (var c in _clients.Where(c => c.Subscribed.Count > 0))
                    Send(c, PMCommand.PinStatus, 0, PinStatus());
            }
        }

        byte[] PinStatus()
        {
            var data = new List<byte> { (byte)_pinWords.Length, MotorCount, MotorPeriphCount, PeriphCount };
            foreach (var w in _pinWords) data.AddRange(BitConverter.GetBytes(w));
            return data.ToArray();
        }

        byte[] ControlInfo(int key)
        {
            double v;
            _values.TryGetValue(key, out v);
            var data = new byte[12];
            BitConverter.GetBytes((ushort)key).CopyTo(data, 0);
            data[3] = (byte)(key >> 16);
            BitConverter.GetBytes(v).CopyTo(data, 4);
            return data;
        }

        byte[] StringInfo(int key)
        {
            var text = Encoding.UTF8.GetBytes(_strings[key]);
            var data = new byte[4 + text.Length];
            BitConverter.GetBytes((ushort)key).CopyTo(data, 0);
            data[3] = (byte)(key >> 16);
            text.CopyTo(data, 4);
            return data;
        }

        static void Send(Client c, PMCommand cmd, byte modifiers, byte[] payload)
        {
            var frame = new byte[4 + payload.Length];
            BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
            frame[2] = (byte)cmd;
            frame[3] = modifiers;
            payload.CopyTo(frame, 4);
            try
            {
                lock (c) c.Socket.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
        }

        void AcceptLoop()
        {
            while (!_stopped)
            {
                TcpClient socket;
                try { socket = _listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var client = new Client { Socket = socket };
                lock (_lock) _clients.Add(client);
                SetValue(PMID.CurSrvClientsConnectedID, _clients.Count);
                Run(() => ClientLoop(client));
            }
        }

        void ClientLoop(Client client)
        {
            try
            {
                var stream = client.Socket.GetStream();
                var header = new byte[2];
                while (!_stopped && ReadAll(stream, header))
                {
                    var frame = new byte[BitConverter.ToUInt16(header, 0) - 2];
                    if (frame.Length < 2 || !ReadAll(stream, frame))
                        break;
                    Handle(client, (PMCommand)frame[0], (CMDModifiers)frame[1], frame.Skip(2).ToArray());
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
            }
            lock (_lock) _clients.Remove(client);
            client.Socket.Close();
            if (!_stopped)
                SetValue(PMID.CurSrvClientsConnectedID, _clients.Count);
        }

        static bool ReadAll(Stream stream, byte[] buffer)
        {
            int read = 0, n;
            while (read < buffer.Length && (n = stream.Read(buffer, read, buffer.Length - read)) > 0)
                read += n;
            return read == buffer.Length;
        }

        void Handle(Client client, PMCommand cmd, CMDModifiers modifiers, byte[] data)
        {
            int key = data.Length >= 4 ? (data[3] << 16) | BitConverter.ToUInt16(data, 0) : 0;
            switch (cmd)
            {
                case PMCommand.SubscribeAction:
                    lock (_lock)
                    {
                        var keys = new List<int>();
                        for (int i = 0; i + 4 <= data.Length; i += 4)
                            keys.Add((data[i + 3] << 16) | BitConverter.ToUInt16(data, i));
                        client.Subscribed.UnionWith(keys);
                        var values = keys.Where(k => !_strings.ContainsKey(k)).ToList();
                        for (int i = 0; i < values.Count; i += 1000)
                            Send(client, PMCommand.MotorControlsData, 0, values.Skip(i).Take(1000).SelectMany(ControlInfo).ToArray());
                        foreach (var k in keys.Where(_strings.ContainsKey))
                            Send(client, PMCommand.ActionOnControl, 0, StringInfo(k));
                        Send(client, PMCommand.PinStatus, 0, PinStatus());
                    }
                    break;
                case PMCommand.BtnActionPush:
                case PMCommand.BtnActionPull:
                    if (Refused(client)) break;
                    LastButtonModifiers = modifiers;
                    SetValue(key, cmd == PMCommand.BtnActionPush ? 1 : 0);
                    break;
                case PMCommand.NumValActionPush:
                    if (Refused(client)) break;
                    SetValue(key, BitConverter.ToDouble(data, 4));
                    break;
                case PMCommand.StrValActionPush:
                    if (Refused(client)) break;
                    SetString(key, Encoding.UTF8.GetString(data, 4, data.Length - 4));
                    break;
                case PMCommand.ResumePrep:
                    var hash = data.Skip(4).Take(16).ToArray();
                    lock (_lock) _announced[Hex(hash)] = BitConverter.ToUInt32(data, 20);
                    SetString(Key(PMID.FilePathID.ControlType, PMID.FilePathID.IndexNumber),
                        Encoding.UTF8.GetString(data, 28, (int)BitConverter.ToUInt32(data, 24)));
                    Send(client, PMCommand.FileNeeded, 0, hash);
                    break;
                case PMCommand.AccControlSetReadonly:
                    // Locking needs no password, unlocking the current one.
                    if (BitConverter.ToInt32(data, 16) != 0 || data.Take(16).SequenceEqual(_password))
                        _readonly = BitConverter.ToInt32(data, 16) != 0;
                    Send(client, PMCommand.AcceptAccControl, 0, BitConverter.GetBytes(AccessStatus()));
                    break;
                case PMCommand.AccControlChangePwd:
                    if (data.Take(16).SequenceEqual(_password))
                        _password = data.Skip(16).Take(16).ToArray();
                    Send(client, PMCommand.AcceptAccControl, 0, BitConverter.GetBytes(AccessStatus()));
                    break;
            }
        }

        /// <summary>Access status: bit 0 read-only, bit 1 password set (a wrong password changes nothing).</summary>
        int AccessStatus()
        {
            return (_readonly ? 1 : 0) | (_password.Any(b => b != 0) ? 2 : 0);
        }

        bool Refused(Client client)
        {
            if (_readonly)
                Send(client, PMCommand.NotificationRequest, 0, new byte[0]);
            return _readonly;
        }

        static string Hex(byte[] hash)
        {
            return BitConverter.ToString(hash);
        }

        // Side channel: the client writes the MD5 of the announced file, then the file, then closes.
        void UploadLoop()
        {
            while (!_stopped)
            {
                try
                {
                    using (var socket = _uploadListener.AcceptTcpClient())
                    using (var body = new MemoryStream())
                    {
                        var stream = socket.GetStream();
                        var hash = new byte[16];
                        if (!ReadAll(stream, hash))
                            continue;
                        stream.CopyTo(body);
                        var file = body.ToArray();
                        uint lines;
                        bool known;
                        lock (_lock) known = _announced.TryGetValue(Hex(hash), out lines);
                        using (var md5 = MD5.Create())
                        {
                            if (known && md5.ComputeHash(file).SequenceEqual(hash))
                            {
                                CurrentFile = file;
                                SetValue(PMID.TotalStringsCountID, lines);
                                continue;
                            }
                        }
                        lock (_lock)
                            foreach (var c in _clients)
                                Send(c, PMCommand.CloseFile, 0, new byte[16]);
                    }
                }
                catch (Exception) when (_stopped)
                {
                    return;
                }
                catch (IOException)
                {
                }
            }
        }

        // Side channels: the client reads the current file, or its toolpath, to the end.
        void ServeLoop(TcpListener listener, Func<byte[], byte[]> content)
        {
            while (!_stopped)
            {
                try
                {
                    using (var socket = listener.AcceptTcpClient())
                    {
                        var data = content(CurrentFile ?? new byte[0]);
                        socket.GetStream().Write(data, 0, data.Length);
                    }
                }
                catch (Exception) when (_stopped)
                {
                    return;
                }
                catch (IOException)
                {
                }
            }
        }

        // Toolpath records of the G0 (traverse) and G1 (feed) moves: u32 line, u8 curve (0 linear),
        // u8 interpolation (0 traverse, 1 feed), start and end as three f32 each.
        static byte[] Toolpath(byte[] file)
        {
            var records = new MemoryStream();
            var position = new float[3];
            var lines = Encoding.UTF8.GetString(file).Split('\n');
            for (int line = 0; line < lines.Length; line++)
            {
                var words = lines[line].ToUpperInvariant().Split(' ');
                bool feed = words.Contains("G1") || words.Contains("G01");
                if (!feed && !words.Contains("G0") && !words.Contains("G00"))
                    continue;
                var end = (float[])position.Clone();
                float v;
                foreach (var w in words.Where(w => w.Length > 1 && "XYZ".IndexOf(w[0]) >= 0))
                    if (float.TryParse(w.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        end["XYZ".IndexOf(w[0])] = v;
                records.Write(BitConverter.GetBytes((uint)line), 0, 4);
                records.WriteByte(0);
                records.WriteByte((byte)(feed ? 1 : 0));
                foreach (var c in position.Concat(end))
                    records.Write(BitConverter.GetBytes(c), 0, 4);
                position = end;
            }
            return records.ToArray();
        }

        // Discovery: a reply repeats the magic, a checksum byte makes all bytes sum to 0, then
        // descriptors "name&version&port&clients" separated by '^'.
        void DiscoveryLoop()
        {
            while (!_stopped)
            {
                try
                {
                    var remote = new IPEndPoint(IPAddress.Any, 0);
                    var request = _discovery.Receive(ref remote);
                    if (!request.Take(4).SequenceEqual(DiscoveryMagic))
                        continue;
                    int clients;
                    lock (_lock) clients = _clients.Count;
                    var descriptor = Encoding.UTF8.GetBytes(string.Format("BrilaDex controller stand-in&1.0&{0}&{1}", Port, clients));
                    var reply = DiscoveryMagic.Concat(new byte[1]).Concat(descriptor).ToArray();
                    reply[4] = (byte)(256 - reply.Sum(b => b) % 256);
                    _discovery.Send(reply, reply.Length, remote);
                }
                catch (Exception) when (_stopped)
                {
                    return;
                }
                catch (SocketException)
                {
                }
            }
        }

        class Client
        {
            public TcpClient Socket;
            public readonly HashSet<int> Subscribed = new HashSet<int>();
        }
    }
}
