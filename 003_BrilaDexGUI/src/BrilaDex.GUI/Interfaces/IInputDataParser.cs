using System;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Interfaces
{
    /// <summary>
    /// Decodes the packets received from the server.
    /// </summary>
    public interface IInputDataParser
    {
        event EventHandler<EventArgs<ParsedData>> ParsedDataReady;

        event EventHandler<EventArgs<string>> NotificationSent;

        void HandleRawInputData(object sender, EventArgs<byte[]> e);
    }
}
