using System.Windows.Data;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.Plugins.Pendant.Constants;
using BrilaDex.Plugins.Pendant.Models;

namespace BrilaDex.Plugins.Pendant.Helpers
{
    public static class PendantHelpers
    {
        /// <summary>
        /// An XHC pendant model the plug-in drives (PluginConstants.ShuttleDevices).
        /// </summary>
        public static bool IsWHBDevice(DeviceID id)
        {
            return PluginConstants.ShuttleDevices.Contains(id);
        }

        /// <summary>
        /// The device instance a HID collection belongs to: on Windows the paths of one pendant's collections
        /// (\\?\hid#vid_10ce&amp;pid_eb70&amp;mi_00&amp;col01#7&amp;2b3b3ab1&amp;0&amp;0000#{...}) differ only in the
        /// collection and in the last part of the instance id; other paths are their own instance.
        /// </summary>
        public static string GetInstanceGUIDString(string devicePath)
        {
            var parts = devicePath.Split('#');
            if (parts.Length < 3)
                return devicePath;
            var instance = parts[2];
            var last = instance.LastIndexOf('&');
            return last > 0 ? instance.Substring(0, last) : instance;
        }

        /// <summary>
        /// The module a profile is kept for: plasma and oxyfuel have their own, every other module uses the milling profiles.
        /// </summary>
        public static ModuleType GetGeneralModules(ModuleType module)
        {
            if (module == ModuleType.None)
                return ModuleType.None;
            if (module.HasFlag(ModuleType.Plasma4Axis))
                return ModuleType.Plasma4Axis;
            if (module.HasFlag(ModuleType.Oxyfuel4Axis))
                return ModuleType.Oxyfuel4Axis;
            return ModuleType.Milling;
        }

        /// <summary>
        /// The binding is being (re)attached: its target doesn't show its source yet.
        /// </summary>
        public static bool IsBindingUpdating(BindingExpression bindingExpression)
        {
            return bindingExpression != null && bindingExpression.Status != BindingStatus.Active;
        }
    }
}
