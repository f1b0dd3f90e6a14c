namespace BrilaDex.Plugins.Pendant.Models
{
    /// <summary>
    /// A pendant found by a controller: its interface path (the key it is chosen by), type, shown name, USB id and the
    /// controller's own handle of it (ShuttleInfo, XInput user index, IPDevDescr), which is not saved.
    /// </summary>
    public class PendantDevice
    {
        public string InterfacePath { get; set; }
        public PendantInputType Type { get; set; }
        public string Name { get; set; }
        public DeviceID DeviceID { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public object DeviceInfo { get; set; }

        public PendantDevice()
            : this(string.Empty, PendantInputType.Unknown, string.Empty, new DeviceID(), null)
        {
        }

        public PendantDevice(string interfacePath, PendantInputType type, string name, DeviceID deviceID, object deviceInfo)
        {
            InterfacePath = interfacePath;
            Type = type;
            Name = name;
            DeviceID = deviceID;
            DeviceInfo = deviceInfo;
        }

        public PendantDevice DeepClone()
        {
            return new PendantDevice(InterfacePath, Type, Name, new DeviceID(DeviceID.VendorID, DeviceID.ProductID), DeviceInfo);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
