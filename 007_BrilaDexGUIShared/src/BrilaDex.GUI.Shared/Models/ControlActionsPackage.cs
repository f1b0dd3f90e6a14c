/*
 * Data-contract wrapper that serializes an array of ControlActionData as its single member, Data.
 */
using System.Runtime.Serialization;

namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    public class ControlActionsPackage
    {
        [DataMember]
        public ControlActionData[] Data { get; set; }

        public ControlActionsPackage(ControlActionData[] data)
        {
            Data = data;
        }
    }
}
