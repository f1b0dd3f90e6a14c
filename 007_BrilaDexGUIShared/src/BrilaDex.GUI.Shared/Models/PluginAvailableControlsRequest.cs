using System.Linq;
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// This class contains the types (Buttons, Indicators, etc.) for the controls that are needed by the plugin
    /// </summary>
    [DataContract]
    public class PluginAvailableControlsRequest
    {
        /// <summary>
        /// The fields are serialized directly. The getter-only properties keep the request fixed
        /// after construction.
        /// </summary>
        [DataMember] PMControlType _controlTypeNeeded;
        [DataMember] ModuleType _moduleNeeded;
    
        public ModuleType ModuleNeeded
        {
            get { return _moduleNeeded; }
        }

        /// <summary>
        /// Leave the constructor to default in order to request all the implemented controls inside the host client
        /// </summary>
        public PluginAvailableControlsRequest(PMControlType controlsNeeded = PMControlType.NotDefined, ModuleType moduleNeeded = ModuleType.All)
        {
            // NotDefined and All act as no filter. Keeping both defaults requests every control
            // type from every module.
            _controlTypeNeeded = controlsNeeded;
            _moduleNeeded = moduleNeeded;
        }

        public PMControlType ControlTypeNeeded
        {
            get { return _controlTypeNeeded; }
        }
    }
}
