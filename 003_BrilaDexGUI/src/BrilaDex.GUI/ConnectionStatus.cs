namespace BrilaDex.GUI
{
    /// <summary>
    /// Conveys the current state of the connection to the server.
    /// </summary>
    public enum ConnectionStatus
    {        
        /// <summary>
        /// There is no connection to the server.
        /// </summary>
        Disconnected,

        /// <summary>
        /// A successful connection to the server has been established.
        /// </summary>
        Connected
    }
}
