using System;
using System.Net;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Event args carrying a server IP address and port
    /// </summary>
    public class ServerAddressEventArgs : EventArgs
    {
        private IPAddress _serverIp;
        /// <summary>
        /// Settable, so a handler can change the address that later handlers and the raiser then
        /// read.
        /// </summary>
        public IPAddress ServerIp
        {
            get { return _serverIp; }
            set { _serverIp = value; }
        }

        private int _serverPort;
        /// <summary>
        /// Stored as given, with no check against the 0–65535 port range.
        /// </summary>
        public int ServerPort
        {
            get { return _serverPort; }
            set { _serverPort = value; }
        }

        /// <summary>
        /// Creates a new ServerAddressEventArgs with the specified IP address and port
        /// </summary>
        /// <param name="serverIp">Specifies the new IP address</param>
        /// <param name="port">Specifies the new port</param>
        public ServerAddressEventArgs(IPAddress serverIp, int port)
        {
            ServerIp = serverIp;
            ServerPort = port;
        }
    }
}
