namespace BrilaDex.GUI.Shared.Abstract
{
    /// <summary>
    /// Information about a plugin found on the disk
    /// </summary>
    public interface IPluginContext
    {
        string FilePath { get; set; }
        string Name { get; set; }
        bool IsExecutable { get; set; }
        string Description { get; set; }
        string Version { get; set; }
        string UniqueID { get; set; }
        string UserFriendlyName { get; set; }
        string UserFriendlyDescription { get; set; }
    }
}
