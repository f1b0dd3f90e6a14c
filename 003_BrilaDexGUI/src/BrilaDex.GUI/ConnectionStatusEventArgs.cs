using System;

namespace BrilaDex.GUI
{
    /// <summary>
    /// Carries the new state of the connection to the server.
    /// </summary>
    public class ConnectionStatusEventArgs : EventArgs
    {
        public ConnectionStatus Status { get; private set; }

        public ConnectionStatusEventArgs(ConnectionStatus status)
        {
            Status = status;
        }
    }
}
