using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Models;
using BrilaDex.Plugins.Pendant;
using BrilaDex.Plugins.Pendant.Abstract;
using BrilaDex.Plugins.Pendant.Core;
using BrilaDex.Plugins.Pendant.Models;
using BrilaDex.Plugins.Pendant.Persistence;
using BrilaDex.Plugins.Pendant.UsbNotificationModule;
using GalaSoft.MvvmLight.Ioc;
using PendantStandIn;
using Xunit;
using ZennoRix.Devices;

namespace BrilaDex.Tests.Pendant
{
    /// <summary>
    /// The host as the plug-in sees it: it keeps the events the plug-in reports.
    /// </summary>
    public class HostStandIn : IPluginService
    {
        public readonly BlockingCollection<PluginEventContext> Events = new BlockingCollection<PluginEventContext>();

        public void PluginEventReady(PluginEventContext context)
        {
            Events.Add(context);
        }
    }

    /// <summary>
    /// The plug-in's core as PluginMain joins it, with the services that load under Mono (the WPF ones, localization and
    /// keyboard, are not created), connected to a host stand-in, and the stand-in pendants plugged in before it starts.
    /// </summary>
    public class PendantRig : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "brila-pendant-" + Guid.NewGuid().ToString("N"));
        public readonly HostStandIn Host = new HostStandIn();
        public readonly XhcPendant Whb04B;
        public readonly XhcPendant Whb04L;
        public readonly XInputPad Pad;
        public readonly ObneVikPendant ObneVik;
        public readonly PendantCore Core;
        public readonly PendantControls Controls;
        public readonly XMLConfig Config;

        public PendantRig()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XINPUT_STANDIN_DIR", Path.Combine(Folder, "xinput"));
            DiscoveryUDP.BroadcastAddress = IPAddress.Loopback;

            Whb04B = XhcPendant.PlugWhb04B();
            Whb04L = XhcPendant.PlugWhb04L();
            Pad = new XInputPad(0);
            ObneVik = new ObneVikPendant();

            var ioc = SimpleIoc.Default;
            ioc.Register<PendantControls>();
            ioc.Register<PendantVisualState>();
            ioc.Register<UsbNotification>();
            ioc.Register<PendantDeviceManager>();
            ioc.Register<XMLConfig>();
            ioc.Register<PendantLocalizationManager>(() => null, null);
            ioc.Register<PendantKeyboardManager>(() => null, null);
            ioc.Register<PendantCore>();

            Config = ioc.GetInstance<XMLConfig>();
            Config.ConfigPath = Path.Combine(Folder, "PendantSupport.xml");
            Config.SaveConfig(new PendantConfig());
            Controls = ioc.GetInstance<PendantControls>();
            Core = ioc.GetInstance<PendantCore>();

            var plugin = new PluginMain();
            ((IPluginConnection)plugin).Connect(Host);
            try
            {
                Core.Start(plugin);
            }
            catch (TypeLoadException)
            {
                // Mono: Start's last step, UpdateControlsData, reads the main view model (WPF) to pick the active profile;
                // Use() does what it does next
            }
        }

        /// <summary>
        /// The host reports the milling module loaded (its name VisualStateUpdate for the plug-in's HostVisualState); then the
        /// profile becomes active on the device as PendantCore.UpdateControlsData makes it once it has picked them (that
        /// method itself reads the WPF main view model, which Mono can't load): the core takes the profile's shortcuts and
        /// the device manager runs the device with it.
        /// </summary>
        public void Use(string interfacePath, IPendantProfile profile)
        {
            try
            {
                Core.HandleHostInfoUpdates(new HostInfoContext(HostInfoType.VisualStateUpdate, new VisualStatePackage(new[]
                {
                    new VisualStateParameter(HostParameter.LoadedModule, ModuleType.Milling.ToString())
                })));
            }
            catch (TypeLoadException)
            {
                // Mono: UpdateControlsData, as in Start
            }
            // each test's device starts at the full jog rate, as the core does (a WHB04B's step knob changes it)
            Controls.OverrideHostControlValue(PMID.JogCurrentAxisMultiplierID, Controls.GetHostControlValue(PMID.JogCurrentAxisMaxID));
            typeof(PendantCore).GetMethod("UpdateCurrentProfileData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Core, new object[] { profile });
            SimpleIoc.Default.GetInstance<PendantDeviceManager>().UpdateCurrentDeviceController(interfacePath, profile);
            Drain();
        }

        public ControlAction NextAction(int timeout = 3000)
        {
            while (Host.Events.TryTake(out var e, timeout))
            {
                if (e.PluginState.PluginEvent == PluginEventType.ActionRequest)
                    return (ControlAction)e.PluginState.Payload;
            }
            return null;
        }

        public void Drain()
        {
            System.Threading.Thread.Sleep(300);
            while (Host.Events.TryTake(out _))
            {
            }
        }

        public void Dispose()
        {
            Core.Shutdown();
            ObneVik.Dispose();
            Pad.Dispose();
            Whb04B.Dispose();
            Whb04L.Dispose();
            SimpleIoc.Default.Unregister<PendantCore>();
            SimpleIoc.Default.Unregister<PendantControls>();
            SimpleIoc.Default.Unregister<PendantVisualState>();
            SimpleIoc.Default.Unregister<UsbNotification>();
            SimpleIoc.Default.Unregister<PendantDeviceManager>();
            SimpleIoc.Default.Unregister<XMLConfig>();
            SimpleIoc.Default.Unregister<PendantLocalizationManager>();
            SimpleIoc.Default.Unregister<PendantKeyboardManager>();
            Directory.Delete(Folder, true);
        }
    }
}
