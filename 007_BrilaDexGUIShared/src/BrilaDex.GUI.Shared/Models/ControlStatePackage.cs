/*
 * Bundles numeric and string control states in two separate arrays for serialization.
 */
using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{    
    [DataContract]
    public class ControlStatePackage
    {
        /// <summary>
        /// Setters are private, so only the constructor or the serializer fills these arrays; a
        /// null argument stays null.
        /// </summary>
        [DataMember]
        public ControlState[] ControlsData { get; private set; }

        [DataMember]
        public StringControlState[] StringsData { get; private set; }

        public ControlStatePackage(ControlState[] controlsData, StringControlState[] stringsData)
        {
            ControlsData = controlsData;
            StringsData = stringsData;
        }
    }
}
