/*
 * String counterpart of ControlState: a CompositeID paired with a text value, serialized through
 * the private fields and exposed through read-only properties set by the constructor.
 */
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    public class StringControlState
    {
        [DataMember]
        CompositeID _id;

        [DataMember]
        string _value;

        public string Value
        {
            get { return _value; }
        }

        public CompositeID ID
        {
            get { return _id; }
        }

        public StringControlState(CompositeID id, string value)
        {
            _id = id;
            _value = value;
        }
    }
}
