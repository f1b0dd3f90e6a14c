namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// USB vendor and product id of a pendant; equal ids name the same model.
    /// </summary>
    public class DeviceID
    {
        public int VendorID { get; set; }
        public int ProductID { get; set; }

        public DeviceID()
        {
        }

        public DeviceID(int vendorID, int productID)
        {
            VendorID = vendorID;
            ProductID = productID;
        }

        public override bool Equals(object obj)
        {
            var other = obj as DeviceID;
            return other != null && other.VendorID == VendorID && other.ProductID == ProductID;
        }

        public override int GetHashCode()
        {
            return (VendorID << 16) ^ ProductID;
        }
    }
}
