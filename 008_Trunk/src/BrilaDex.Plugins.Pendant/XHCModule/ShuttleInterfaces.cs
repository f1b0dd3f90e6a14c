using System;
using System.Collections.Generic;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// The XHC pendants of the machine: the ones plugged in, the one active, its display values and its reports.
    /// </summary>
    public interface IShuttleInterface
    {
        event EventHandler<EventArgs<ShuttleState>> DeviceStateChanged;
        IEnumerable<ShuttleInfo> GetAvailableDevices(XHCDevices devices);
        IEnumerable<ShuttleInfo> GetActiveDevices();
        void UpdateValues(ShuttleInfo device, ShuttleValue values);
        void Activate(ShuttleInfo device);
        void Deactivate(ShuttleInfo device);
    }

    /// <summary>
    /// Reads a pendant's input reports and reports them decoded as state packets.
    /// </summary>
    public interface IShuttleReceiver : IDisposable
    {
        event EventHandler<EventArgs<ShuttleState>> DeviceStateChanged;
        void Start();
    }

    /// <summary>
    /// Sends output frames (display contents) to a pendant.
    /// </summary>
    public interface IShuttleTransmitter : IDisposable
    {
        void SendPacket(object packet);
    }
}
