namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// An entry class (IPlugin) that sends its own events to the host: the plug-in starter hands it the host's
    /// service channel once the connection is made. Host calls come to the entry class when it implements IPluginManagerCallback.
    /// </summary>
    public interface IPluginConnection
    {
        void Connect(IPluginService host);
    }
}
