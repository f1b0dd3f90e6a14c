using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Joins the Mach3 profile pieces: the Preferences element the importer reads, and the output accessors
    /// under the names the property pieces call them by.
    /// </summary>
    public partial class Mach3XMLConfiguration
    {
        [XmlElement(ElementName = "Preferences")]
        public PreferencesAttribute Preferences { get; set; }

        public partial class PreferencesAttribute
        {
            private int GetOutputPort(int output) => GetPortByID(output);

            private int GetOutputInverted(int output) => GetInvertedValueByID(output);



        }
    }
}
