/*
 * Carries the CompositeIDs of the controls to subscribe to, serialized through the private field.
 */
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    [DataContract]
    public class ControlsSubscriptionPackage
    {
        [DataMember]
        CompositeID[] _data;

        public CompositeID[] Data
        {
            get
            {
                return _data;
            }
        }

        public ControlsSubscriptionPackage(CompositeID[] data = null)
        {
            // A null argument, including the default, becomes an empty array, so Data is never
            // null after construction.
            if (data == null)
                _data = new CompositeID[0];
            else
                _data = data;
        }
    }
}
