using System;
using System.Collections.Generic;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Core;

namespace BrilaDex.GUI.Core
{
    /// <summary>
    /// The plug-in search PluginManager.LookForPlugins() hands the plug-ins folder to.
    /// </summary>
    public partial class PluginManager
    {
        /// <summary>
        /// Finds the plug-ins of the folder (each inspected in its own domain), starts those the settings enable
        /// and the watchdog that restarts a plug-in that stops checking in.
        /// </summary>
        public void LookForPlugins(string pluginFolder)
        {
            var found = new PluginProxy().SearchForPossiblePlugins(pluginFolder).PluginsFound ?? new List<IPluginContext>();
            lock (_syncLock)
            {
                foreach (var plugin in found)
                {
                    if (_pluginState.ContainsKey(plugin))
                        continue;

                    var stateData = new PluginStateData();
                    _pluginState.Add(plugin, stateData);
                    if (PluginHasBeenEnabled(plugin))
                    {
                        stateData.LastCheckInTime = DateTime.Now;
                        stateData.StarterProcess = StartPluginProcess(plugin);
                    }
                }
            }

            StartWatchdogTimer();
            UpdatePluginsActivityState();
        }
    }
}

namespace BrilaDex.GUI.Models
{
    using System.Threading;

    /// <summary>
    /// The watchdog timer of the plug-in processes and its state.
    /// </summary>
    public class WatchdogTimerContext
    {
        public Timer Timer { get; set; }

        public object State { get; set; }
    }
}
