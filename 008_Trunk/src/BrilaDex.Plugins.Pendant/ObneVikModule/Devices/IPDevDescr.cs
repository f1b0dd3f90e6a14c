namespace BrilaDex.Plugins.Pendant.ObneVikModule.Devices
{
    /// <summary>
    /// A pendant found by ZennoRix LAN discovery (ZennoRix.Devices.IPDevDescr), as the ObneVik module hands it on.
    /// </summary>
    public class IPDevDescr : ZennoRix.Devices.IPDevDescr
    {
        public IPDevDescr(ZennoRix.Devices.IPDevDescr found)
            : base(found.OriginalString, found.Address, found.DevSubnetMask, found.Interface, found.InterfaceSubnetMask, found.DHCP)
        {
        }
    }
}
