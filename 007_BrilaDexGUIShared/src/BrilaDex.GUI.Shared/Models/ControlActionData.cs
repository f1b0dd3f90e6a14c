using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Describes a control action available to shortcuts and plugins
    /// </summary>
    [DataContract]
    public class ControlActionData
    {
        [DataMember]
        public CompositeID ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public ControlActionFilter Filter { get; set; }
        [DataMember]
        public ModuleType ModuleRequired { get; set; }
        [DataMember]
        public ShortcutActionType ActionType { get; set; }

        public ControlActionData(string name, string description, ControlActionFilter filter = ControlActionFilter.None,
            ModuleType moduleRequired = ModuleType.None, ShortcutActionType actionType = ShortcutActionType.None)
        {
            Name = name;
            Description = description;
            Filter = filter;
            ModuleRequired = moduleRequired;
            ActionType = actionType;
        }
    }
}
