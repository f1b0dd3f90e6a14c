/*
 * Value type holding one server's address, DNS name and descriptor text.
 */
namespace BrilaDex.GUI.Network
{
    public struct ServerInstance
    {
		public string IpAddress;
		public string DnsName;
		public string Descriptor;
    }
}
