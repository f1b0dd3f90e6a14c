using BrilaDex.GUI.Shared.Models;

namespace BrilaDex.GUI.Models
{
    public partial class ClientConfig
    {
        /// <summary>
        /// The text controls through which the server sends its device descriptors and its configuration.
        /// </summary>
        public DeviceControls Device { get; } = new DeviceControls();
    }

    /// <summary>
    /// Text controls carrying the server's device descriptors and its configuration XML.
    /// </summary>
    public class DeviceControls
    {
        public CompositeID GeneralDeviceInfoFile => PMID.CurDeviceID;

        public CompositeID THCDeviceInfoFile => PMID.PlasmaTHCSelectedDeviceID;

        public CompositeID ServerSettingsFileName => PMID.SrvConfigID;
    }
}
