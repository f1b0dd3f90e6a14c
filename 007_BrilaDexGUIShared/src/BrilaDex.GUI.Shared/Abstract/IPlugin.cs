namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// Entry point class of a plugin assembly (&lt;AssemblyName&gt;.PluginMain), read by the PluginProxy
    /// </summary>
    public interface IPlugin
    {
        string GetName();
        bool GetIsExecutable();
        string GetDescription();
        string GetPluginVersion();
        string GetPluginID();
    }
}
