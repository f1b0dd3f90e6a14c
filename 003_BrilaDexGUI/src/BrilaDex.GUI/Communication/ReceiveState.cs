using System.IO;
using System.Net.Sockets;

namespace BrilaDex.GUI.Communication
{
    /// <summary>
    /// State of one asynchronous receive: the socket, the read buffer and the packet being assembled.
    /// </summary>
    internal class ReceiveState
    {
        public Socket WorkSocket;
        public readonly byte[] Buffer = new byte[8192];
        public readonly MemoryStream Stream = new MemoryStream();
        public bool HeaderRead;
        public ushort MessageLength;
    }
}
