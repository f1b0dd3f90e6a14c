using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BrilaDex.GUI.Shared.Interfaces.Communication;

namespace BrilaDex.Plugins.Pendant.ObneVikModule
{
    /// <summary>
    /// IP settings of an ObneVik pendant.
    /// </summary>
    public class IPData
    {
        public IPAddress Address { get; set; }
        public IPAddress Mask { get; set; }
        public IPAddress Gate { get; set; }
        public bool Static { get; set; }
    }

    /// <summary>
    /// The pendant's controls as one state answer holds them.
    /// </summary>
    public class ObneVikState
    {
        public byte Keys { get; set; }
        public byte Selector { get; set; }
        public sbyte WheelCounts { get; set; }
        public byte Potentiometer { get; set; }
    }

    /// <summary>
    /// The link to one ObneVik (PLCM-R1) pendant: UDP to the port it answers discovery on (ObneVikProtocol).
    /// </summary>
    public class ObneVikDevice : IDisposable
    {
        private readonly UdpClient client;

        public IPAddress Address { get; }

        public ObneVikDevice(IPAddress address, int timeout)
        {
            Address = address;
            client = new UdpClient(address.AddressFamily);
            client.Client.ReceiveTimeout = timeout;
            client.Connect(new IPEndPoint(address, ObneVikProtocol.Port));
        }

        /// <summary>
        /// The pendant's state; null when it doesn't answer.
        /// </summary>
        public ObneVikState ReadState()
        {
            var reply = Request(ObneVikProtocol.StateRequest);
            if (reply == null || reply.Length != ObneVikProtocol.StateReplyLength)
                return null;
            return new ObneVikState
            {
                Keys = reply[4],
                Selector = reply[5],
                WheelCounts = unchecked((sbyte)reply[6]),
                Potentiometer = reply[7]
            };
        }

        /// <summary>
        /// Sends new IP settings; true when the pendant confirms them.
        /// </summary>
        public bool ApplySettings(IPData settings)
        {
            var request = ObneVikProtocol.SettingsRequest
                .Concat(settings.Address.GetAddressBytes())
                .Concat(settings.Mask.GetAddressBytes())
                .Concat((settings.Gate ?? IPAddress.Any).GetAddressBytes())
                .Concat(new[] { (byte)(settings.Static ? 1 : 0) }).ToArray();
            var reply = Request(request);
            return reply != null && reply.Take(4).SequenceEqual(ObneVikProtocol.SettingsRequest);
        }

        private byte[] Request(byte[] request)
        {
            try
            {
                client.Send(request, request.Length);
                IPEndPoint from = null;
                var reply = client.Receive(ref from);
                return reply.Length >= 4 && reply.Take(4).SequenceEqual(request.Take(4)) ? reply : null;
            }
            catch (SocketException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            client.Close();
        }
    }
}

namespace BrilaDex.GUI.Shared.Interfaces.Communication
{
    /// <summary>
    /// UDP protocol of the ObneVik (PLCM-R1) pendant, on the port it answers ZennoRix discovery on:
    /// state request "5tWS" → "5tWS" [keys: bit 0..4 F1..F5, bit 5 Minus, bit 6 Plus] [axis selector: 0 Off, 1 X, 2 Y, 3 Z, 4 A]
    /// [wheel counts since the last request, signed] [FRO potentiometer 0..100];
    /// settings "5tWI" [address 4] [mask 4] [gateway 4] [static 1] → "5tWI".
    /// </summary>
    internal static class ObneVikProtocol
    {
        public const int Port = 5001;
        public const int StateReplyLength = 8;
        public static readonly byte[] StateRequest = { (byte)'5', (byte)'t', (byte)'W', (byte)'S' };
        public static readonly byte[] SettingsRequest = { (byte)'5', (byte)'t', (byte)'W', (byte)'I' };
    }
}
