/*
 * Pairs a control's CompositeID with its numeric value; the data-member attributes sit on the
 * private fields, so serialization carries them while the properties stay read-only.
 */
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    public class ControlState
    {
        [DataMember]
        CompositeID _id;

        [DataMember]
        double _value;

        public double Value
        {
            get { return _value; }
        }

        public CompositeID ID
        {
            get { return _id; }
        }

        public ControlState(CompositeID id, double value)
        {
            _id = id;
            _value = value;
        }
    }
}
