namespace BrilaDex.GUI.Constants
{
    /// <summary>
    /// The THC (torch height control) device descriptors and network settings format the plasma module's settings
    /// use: descriptors as the device descriptor parser reads them ("ModelName=..."), the network settings sent to
    /// the controller as "ip/mask/gate".
    /// </summary>
    public static partial class PMConstants
    {
        /// <summary>No THC device.</summary>
        public static string NoThcDescriptor => "ModelName=No THC";

        /// <summary>The built-in analog THC.</summary>
        public static string Planasma2Descriptor => "ModelName=Planasma2";

        /// <summary>The analog THC read over ModBus.</summary>
        public static string ModBusDescriptor => "ModelName=ModBus";

        /// <summary>The remote arc height control (digital).</summary>
        public static string AhcRemoteDescriptor => "ModelName=AHC Remote";

        /// <summary>Separator of address, mask and gateway in the THC network settings.</summary>
        public static string ThcIpSplitter => "/";

        /// <summary>A temporary address of the THC device: the server's network with another last byte.</summary>
        public static string RemoteIpTempAddress => "{0}.{1}.{2}.{3}";
    }
}
