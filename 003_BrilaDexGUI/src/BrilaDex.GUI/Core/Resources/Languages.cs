namespace BrilaDex.GUI.Core.Resources
{
    /// <summary>
    /// The language-dictionary keys the main window reads, each under its key and the suffix "Id";
    /// ResourceWriter.WriteAbsentResources lists those a language dictionary lacks.
    /// </summary>
    public static class Languages
    {
        public static string ServerErrorCaptionId => "ServerErrorCaption";
        public static string ServerWarningCaptionId => "ServerWarningCaption";
        public static string ClientWarningCaptionId => "ClientWarningCaption";
        public static string StatusMessageBox_LocalServerCouldntBeConnectedTitleId => "StatusMessageBox_LocalServerCouldntBeConnectedTitle";
        public static string StatusMessageBox_LocalServerCouldntBeConnectedMessageId => "StatusMessageBox_LocalServerCouldntBeConnectedMessage";
        public static string StatusMessageBox_LocalServerMalfunctionedTitleId => "StatusMessageBox_LocalServerMalfunctionedTitle";
        public static string StatusMessageBox_LocalServerMalfunctionedMessageId => "StatusMessageBox_LocalServerMalfunctionedMessage";
        public static string StatusMessageBox_ServerIsBusyTitleId => "StatusMessageBox_ServerIsBusyTitle";
        public static string StatusMessageBox_ServerIsBusyMessageId => "StatusMessageBox_ServerIsBusyMessage";
        public static string Update_Available_MessageId => "Update_Available_Message";
        public static string PluginInstallFailedTitleId => "PluginInstallFailedTitle";
        public static string PluginInstallFailedMessageId => "PluginInstallFailedMessage";
        public static string PluginAlreadyExistsMessageId => "PluginAlreadyExistsMessage";
        public static string PluginInvalidAssemblyMessageId => "PluginInvalidAssemblyMessage";
        public static string SerialDeviceModelNameId => "SerialDeviceModelName";
    }
}
