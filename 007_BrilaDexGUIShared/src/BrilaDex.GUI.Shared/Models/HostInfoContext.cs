/*
 * Tags a host message with a HostInfoType and an untyped payload; the KnownType attributes let the
 * data-contract serializer handle the three package types placed in Payload.
 */
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    [KnownType(typeof(VisualStatePackage))]
    [KnownType(typeof(ControlStatePackage))]
    [KnownType(typeof(ControlActionsPackage))]
    public class HostInfoContext
    {
        [DataMember]
        public HostInfoType InfoType { get; set; }
        [DataMember]
        public object Payload { get; set; }

        public HostInfoContext(HostInfoType type, object payload)
        {
            InfoType = type;
            Payload = payload;
        }
    }
}
