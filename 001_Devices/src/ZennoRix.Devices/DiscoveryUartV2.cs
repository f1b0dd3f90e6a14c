/*
 * Tracks COM serial ports on Windows and tells subscribers of a static event which ports arrived
 * or left. The static constructor takes a first snapshot of port names and starts a WMI watcher
 * for device change events. Each event re-reads the port list under a lock, compares it with the
 * snapshot, and raises PortsChanged with a change type and the differing names. When the serial
 * list is unchanged, it instead asks WMI which ports belong to Android composite USB devices and
 * compares those with a second snapshot.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;

namespace ZennoRix.Devices
{
    public class DiscoveryUartV2
    {
        private static string[] _serialPorts;
        private static string[] _androidPorts = new string[0];
        private static ManagementEventWatcher _watcher;

        /// <summary>
        /// The baseline snapshot is taken before the watcher starts, so the first device event is
        /// compared with the ports present when the class was first used.
        /// </summary>
        static DiscoveryUartV2()
        {
            _serialPorts = GetAvailableSerialPorts();

            StartPortWatcher();
        }

        public static void CleanUp()
        {
            _watcher.Stop();
        }

        public static event EventHandler<PortsChangedArgs> PortsChanged;

        private static void OnDeviceChanged(object sender, object e)
        {
            ProcessPortChange(EventType.ConfigurationChanged);
        }
        
        private static void RaisePortsChanged(object sender, object args)
        {
            // The event is read into a local first, so a handler removed between the null check
            // and the call cannot leave it null.
            EventHandler<PortsChangedArgs> handler;
            handler = PortsChanged;

            if (handler != null)
                handler(sender, (PortsChangedArgs)args);
        }

        private static void StartPortWatcher()
        {
            // If WMI is unavailable, the ManagementException is swallowed and no PortsChanged
            // events will be raised.
            try
            {
                _watcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 Or EventType = 3"));
                _watcher.EventArrived += OnDeviceChanged;
                _watcher.Start();
            }
            catch (ManagementException)
            {
            }
        }

        private static bool IsAndroidPort(string port)
        {
            // Backslashes and single quotes are escaped because the port name is placed inside a
            // quoted WQL LIKE pattern.
            string safePort = (port ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

            return (new ManagementObjectSearcher("root\\CIMV2",
                "Select * from Win32_PnPEntity where Name like '%Android%" + safePort + "%' and Service like '%usbccgp%'")).Get().Count > 0;
        }

        private static void ProcessPortChange(EventType eventType)
        {
            object lockObject = null;
            bool lockWasTaken = false;

            try
            {
                // The array held at entry is the one locked and later released, even after
                // _serialPorts is replaced below.
                lockObject = _serialPorts;
                Monitor.Enter(lockObject, ref lockWasTaken);
                EventType changeType = EventType.ConfigurationChanged;
                string[] changedPorts = new string[0];
                string[] currentPorts = GetAvailableSerialPorts();

                if (eventType != EventType.ConfigurationChanged)
                    return;

                if (!_serialPorts.SequenceEqual(currentPorts))
                {
                    // Only a change in count picks a type. For example, [COM1] to [COM1, COM3]
                    // gives Insertion of [COM3], while [COM3] to [COM4] keeps ConfigurationChanged
                    // with no names but still updates the snapshot.
                    if (_serialPorts.Count() < currentPorts.Count())
                    {
                        changeType = EventType.Insertion;
                        changedPorts = currentPorts.Except(_serialPorts).ToArray();
                    }
                    else if (_serialPorts.Count() > currentPorts.Count())
                    {
                        changeType = EventType.Removal;
                        changedPorts = _serialPorts.Except(currentPorts).ToArray();
                    }

                    _serialPorts = currentPorts;
                }
                else
                {
                    // One WMI query runs per current port.
                    List<string> androidPorts = new List<string>();

                    string[] ports = currentPorts;
                    for (int i = 0; i < ports.Length; i++)
                    {
                        var port = ports[i];

                        if (!IsAndroidPort(port))
                            continue; 
                        androidPorts.Add(port);
                    }

                    if (_androidPorts.Count() < androidPorts.Count())
                    {
                        changeType = EventType.Insertion;
                        changedPorts = androidPorts.Except(_androidPorts).ToArray();
                    }
                    else if (_androidPorts.Count() > androidPorts.Count())
                    {
                        changeType = EventType.Removal;
                        changedPorts = _androidPorts.Except(androidPorts).ToArray();
                    }

                    _androidPorts = androidPorts.ToArray();
                }

                // The event is raised even when nothing differs, with ConfigurationChanged and an
                // empty name array.
                RaisePortsChanged(null, new PortsChangedArgs(changeType, changedPorts));
            }
            finally
            {
                if (lockWasTaken) Monitor.Exit(lockObject);
            }
        }

        public static string[] GetAvailableSerialPorts()
        {
            List<string> result = new List<string>();
            try
            {
                string[] portNames = System.IO.Ports.SerialPort.GetPortNames();
                for (int i = 0; i < portNames.Length; i++)
                {
                    // Only the first COM-plus-digits substring of each name is kept, so 'COM12x'
                    // yields 'COM12'; names with no such substring are dropped.
                    Match match = System.Text.RegularExpressions.Regex.Match(portNames[i],
                        "COM[0-9]+");

                    if (!match.Success)
                        continue;
                    result.Add(match.Value);
                }
            }
            catch (Exception e)
            {
                // On failure, the exception is written to the console and the names gathered so
                // far are returned, which may be none.
                Console.WriteLine(e);
            }

            return result.ToArray();
        }
    }
}
