namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// Names in the exported settings file (XmlConfig.ExportServerSettings writes it, XmlConfig.ImportServerSettings reads it):
    /// the root element, the server element, and the version elements a file may carry instead.
    /// </summary>
    public static class ExportSchemaConstants
    {
        public const string E_COMMANDER = "BrilaDexGUI";
        public const string E_SERVER = "Server";
        public const string A_VERSION = "ClientVersion";
        public const string S_VERSION = "ServerVersion";
    }
}
