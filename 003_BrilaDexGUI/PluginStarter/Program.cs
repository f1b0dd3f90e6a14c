using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Core;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.PluginStarter
{
    /// <summary>
    /// Runs one plug-in in its own process: loads its entry class (&lt;assembly&gt;.PluginMain) from -PluginPath,
    /// connects it to the GUI's PluginService at -Endpoint (WCF duplex, named pipe) and checks in until the host goes away.
    /// </summary>
    public static class Program
    {
        private static IPlugin _plugin;
        private static IPluginService _host;
        private static Dispatcher _dispatcher;

        [STAThread]
        public static int Main(string[] args)
        {
            var pluginPath = GetArgument(args, SharedConstants.PluginPathArg);
            var endpoint = GetArgument(args, SharedConstants.EndpointArg);
            if (pluginPath == null || endpoint == null || !File.Exists(pluginPath))
            {
                PMExceptionHandler.LogMessage("Plug-in starter needs -PluginPath <file> -Endpoint <address>", PMExceptionHandler.Level.Error);
                return 1;
            }

            try
            {
                var assembly = Assembly.LoadFrom(pluginPath);
                var entryType = assembly.GetType(assembly.GetName().Name + "." + SharedConstants.PluginEntryPointClass, true);
                _plugin = (IPlugin)Activator.CreateInstance(entryType);

                var callback = _plugin as IPluginManagerCallback ?? new StarterCallback();
                var factory = new DuplexChannelFactory<IPluginService>(new InstanceContext(callback),
                    new NetNamedPipeBinding { ReceiveTimeout = TimeSpan.MaxValue }, new EndpointAddress(endpoint));
                _host = factory.CreateChannel();
                ((ICommunicationObject)_host).Faulted += (s, e) => Stop();
                ((ICommunicationObject)_host).Closed += (s, e) => Stop();

                (_plugin as IPluginConnection)?.Connect(_host);
                Send(PluginEventType.Connection);

                _dispatcher = Dispatcher.CurrentDispatcher;
                using (new Timer(_ => CheckIn(), null, 0, SharedConstants.HostPollInterval / 3))
                {
                    Dispatcher.Run();
                }
                return 0;
            }
            catch (Exception ex)
            {
                if (PMExceptionHandler.IsCritical(ex))
                    throw;
                PMExceptionHandler.Log(ex, PMExceptionHandler.Level.Error, SharedConstants.PluginStarterName);
                return 2;
            }
        }

        /// <summary>
        /// The value after "-name" on the command line; null when it is not given.
        /// </summary>
        private static string GetArgument(string[] args, string name)
        {
            var index = Array.FindIndex(args, a => a.Equals("-" + name, StringComparison.OrdinalIgnoreCase));
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        internal static void Send(PluginEventType eventType)
        {
            _host.PluginEventReady(new PluginEventContext
            {
                PluginGUID = _plugin.GetPluginID(),
                PluginVersion = _plugin.GetPluginVersion(),
                PluginName = _plugin.GetName(),
                PluginState = new PluginState(eventType)
            });
        }

        private static void CheckIn()
        {
            try
            {
                Send(PluginEventType.CheckIn);
            }
            catch (CommunicationException)
            {
                Stop();
            }
            catch (TimeoutException)
            {
                Stop();
            }
        }

        internal static void Stop()
        {
            _dispatcher?.BeginInvokeShutdown(DispatcherPriority.Normal);
        }

        /// <summary>
        /// Host calls for an entry class that doesn't take them itself: on Deactivate the plug-in process ends.
        /// </summary>
        private sealed class StarterCallback : IPluginManagerCallback
        {
            public void UpdateHostInfo(HostInfoContext info)
            {
            }

            public void Execute(object[] args)
            {
                Send(PluginEventType.Executed);
            }

            public void Deactivate()
            {
                Send(PluginEventType.Deactivated);
                Stop();
            }
        }
    }
}
