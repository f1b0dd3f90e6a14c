// Stand-in for the ObneVik (PLCM-R1) network pendant (a device, not rebuilt), on 127.0.0.1 only: it answers ZennoRix LAN
// discovery ("5tW5", port 5001) as a PENDANT, its state requests ("5tWS": keys, axis selector, wheel counts since the last
// request, FRO potentiometer) and IP settings ("5tWI"), which it keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PendantStandIn
{
    public class ObneVikPendant : IDisposable
    {
        public const int Port = 5001;

        private readonly UdpClient socket;
        private readonly object stateLock = new object();
        private int wheel;

        public byte Keys { get; set; }
        public byte Selector { get; set; }
        public byte Potentiometer { get; set; }
        public uint Serial { get; }
        public byte[] Settings { get; private set; }

        public ObneVikPendant(uint serial = 0x00ABCDEF)
        {
            Serial = serial;
            socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            new Thread(Serve) { IsBackground = true, Name = "ObneVik stand-in" }.Start();
        }

        /// <summary>
        /// Turns the wheel by counts (added up until the next state request).
        /// </summary>
        public void Turn(int counts)
        {
            lock (stateLock)
                wheel += counts;
        }

        private void Serve()
        {
            while (true)
            {
                IPEndPoint from = null;
                byte[] request;
                try
                {
                    request = socket.Receive(ref from);
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
                {
                    return;
                }
                var reply = Answer(request);
                if (reply != null)
                    socket.Send(reply, reply.Length, from);
            }
        }

        private byte[] Answer(byte[] request)
        {
            var command = request.Length >= 4 ? Encoding.ASCII.GetString(request, 0, 4) : string.Empty;
            switch (command)
            {
                case "5tW5":
                    var head = new byte[16];
                    new byte[] { 127, 0, 0, 1, 255, 0, 0, 0 }.CopyTo(head, 4);
                    return head.Concat(Encoding.ASCII.GetBytes("PLCM,PENDANT,LAN,1.0.0," + Serial.ToString("X8"))).ToArray();
                case "5tWS":
                    lock (stateLock)
                    {
                        var counts = (sbyte)Math.Max(sbyte.MinValue, Math.Min(sbyte.MaxValue, wheel));
                        wheel = 0;
                        return request.Take(4).Concat(new[] { Keys, Selector, unchecked((byte)counts), Potentiometer }).ToArray();
                    }
                case "5tWI":
                    if (request.Length != 17)
                        return null;
                    Settings = request.Skip(4).ToArray();
                    return request.Take(4).ToArray();
                default:
                    return null;
            }
        }

        public void Dispose()
        {
            socket.Close();
        }
    }
}
