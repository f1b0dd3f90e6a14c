using System;
using System.Windows;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// Language-dictionary keys MainWindowViewModel.PluginsAndClosing.cs reads (the plug-in keys take the plug-in's name).
    /// </summary>
    public static class AppResources
    {
        public const string SerialResourceKey = "SerialDeviceModelName";
        public const string FailedToIntallPluginStringResourceKey = "PluginInstallFailedMessage";
        public const string FailureMsgBoxTitleStringResourceKey = "PluginInstallFailedTitle";
        public const string PluginAlreadyExistsStringResourceKey = "PluginAlreadyExistsMessage";
        public const string InvalidAssemblyStringResourceKey = "PluginInvalidAssemblyMessage";
        public const string PluginIsActivatedStringResourceKey = "Plugin_{0}_Name";
        public const string InstallFromFilePathMsgBoxStringResourceKey = "Plugin_{0}_Description";
        public static readonly string NewLineString = Environment.NewLine;
    }

    /// <summary>
    /// DeviceInfo.ConnectionType of a board on a serial port.
    /// </summary>
    public static class ConnectionTypes
    {
        public const string Serial = "Serial";
    }

    /// <summary>
    /// The command the exit option "close BrilaDex and the server" (CloseView variant 1) sends: the server shutdown.
    /// </summary>
    public static class CommandCodes
    {
        public static CompositeID ToggleVisibilityXYZ => PMID.BtnShutdownServerID;
    }
}

namespace BrilaDex.GUI.Helpers
{
    /// <summary>
    /// The message service MainWindowViewModel.PluginsAndClosing.cs names (and MainWindowViewModel.EventHandlers.cs as MainCore's handler):
    /// the message window, shown on the UI thread.
    /// </summary>
    internal static class IoC
    {
        internal static MessageWindowService MessageService { get; } = new MessageWindowService();
    }

    internal class MessageWindowService
    {
        public void ShowMessageBoxAsync(string message, string caption, MessageButtons buttons, MessageBoxImage image) =>
            UtilityMethods.RunInDispatcherThread(() => HelperMethods.ShowMessageWindow(message, caption, buttons, image), null);

        public void ShowMessage(string message, string caption, MessageButtons buttons, MessageBoxImage image) =>
            ShowMessageBoxAsync(message, caption, buttons, image);
    }

    /// <summary>
    /// The watermark (a TextBlock) attached to a text or auto-complete box; MainWindowViewModel.UpdateWatermarks reloads those boxes when the language changes.
    /// </summary>
    public static class PMWatermarkService
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.RegisterAttached("Watermark", typeof(object), typeof(PMWatermarkService), new FrameworkPropertyMetadata(null));
    }
}
