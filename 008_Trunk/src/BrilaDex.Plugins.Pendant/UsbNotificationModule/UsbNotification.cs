using System;
using System.Collections.Generic;
using System.Linq;
using BrilaDex.GUI.Shared.Models;
using HidSharp;

namespace BrilaDex.Plugins.Pendant.UsbNotificationModule
{
    public enum DeviceEventType
    {
        Arrived,
        Removed
    }

    public class UsbDeviceEventData
    {
        public DeviceEventType Type { get; }
        public string DevicePath { get; }

        public UsbDeviceEventData(DeviceEventType type, string devicePath)
        {
            Type = type;
            DevicePath = devicePath;
        }
    }

    /// <summary>
    /// Hot-plug of HID devices: HidSharp's device list reports a change, the paths that came and went are told apart.
    /// </summary>
    public class UsbNotification
    {
        private readonly object listLock = new object();
        private HashSet<string> knownPaths;

        public event EventHandler<EventArgs<UsbDeviceEventData>> UsbDeviceEventFired;

        public void StartMonitoring()
        {
            lock (listLock)
            {
                knownPaths = CurrentPaths();
            }
            DeviceList.Local.Changed += HandleDeviceListChanged;
        }

        public void StopMonitoring()
        {
            DeviceList.Local.Changed -= HandleDeviceListChanged;
        }

        private static HashSet<string> CurrentPaths()
        {
            return new HashSet<string>(DeviceList.Local.GetHidDevices().Select(d => d.DevicePath));
        }

        private void HandleDeviceListChanged(object sender, DeviceListChangedEventArgs e)
        {
            var events = new List<UsbDeviceEventData>();
            lock (listLock)
            {
                var paths = CurrentPaths();
                events.AddRange(paths.Where(p => !knownPaths.Contains(p)).Select(p => new UsbDeviceEventData(DeviceEventType.Arrived, p)));
                events.AddRange(knownPaths.Where(p => !paths.Contains(p)).Select(p => new UsbDeviceEventData(DeviceEventType.Removed, p)));
                knownPaths = paths;
            }
            foreach (var data in events)
                UsbDeviceEventFired?.Invoke(this, new EventArgs<UsbDeviceEventData>(data));
        }
    }
}
