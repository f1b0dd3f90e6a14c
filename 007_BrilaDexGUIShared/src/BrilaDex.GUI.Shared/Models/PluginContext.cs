using System;
using BrilaDex.GUI.Shared.Abstract;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Plugin information gathered by the PluginProxy; a plugin is known by its unique ID
    /// </summary>
    [Serializable]
    public class PluginContext : IPluginContext
    {
        public string FilePath { get; set; }
        public string Name { get; set; }
        public bool IsExecutable { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string UniqueID { get; set; }
        public string UserFriendlyName { get; set; }
        public string UserFriendlyDescription { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as IPluginContext;
            return other != null && string.Equals(other.UniqueID, UniqueID, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return UniqueID == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(UniqueID);
        }
    }
}
