namespace BrilaDex.Plugins.Pendant.XHCModule
{
    /// <summary>
    /// One XHC pendant: its USB ids and the instance its HID collections (input and output channel) share.
    /// </summary>
    public class ShuttleInfo
    {
        public int VendorID { get; }
        public int ProductID { get; }
        public string InstanceGUID { get; }

        public ShuttleInfo(int vendorID, int productID, string instanceGUID)
        {
            VendorID = vendorID;
            ProductID = productID;
            InstanceGUID = instanceGUID;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ShuttleInfo;
            return other != null && other.VendorID == VendorID && other.ProductID == ProductID && other.InstanceGUID == InstanceGUID;
        }

        public override int GetHashCode()
        {
            return ((VendorID << 16) ^ ProductID) ^ (InstanceGUID ?? string.Empty).GetHashCode();
        }
    }
}
