using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
    public partial class DeviceInfo
    {
        /// <summary>
        /// The text control a new name of the device is sent through.
        /// </summary>
        public CompositeID ID => PMID.ChangeDeviceNameId;
    }
}
