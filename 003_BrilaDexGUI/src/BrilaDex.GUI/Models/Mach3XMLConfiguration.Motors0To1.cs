/*
 * Maps Mach3 XML preference elements onto named integer properties for the first two motors, so
 * XmlSerializer can read and write them. Each motor gets direction and step settings, an enable
 * output, and high-limit, low-limit and home inputs. The XML numbers outputs and inputs by
 * position rather than by motor, so motor 0 uses output 1 and inputs 0 to 2, and motor 1 uses
 * output 2 and inputs 3 onward.
 */
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {

            /// <summary>
            /// XmlIgnore keeps the identifier out of the XML, since it names the motor rather than
            /// holding a stored setting.
            /// </summary>
            [XmlIgnore]
            public int Motor0ID { get; }

            /// <summary>
            /// The attribute renames the element, so the XML tag Motor0Active loads into
            /// Motor0IsEnabled; renaming the property without keeping the attribute would stop the
            /// value loading.
            /// </summary>
            [XmlElement(ElementName = "Motor0Active")]
            public int Motor0IsEnabled { get; set; }

            /// <summary>
            /// With no XmlElement attribute the element name is the property name itself, so these
            /// names must match the XML tags exactly.
            /// </summary>
            public int Motor0DirNeg { get; set; }

            public int Motor0DirPort { get; set; }

            public int Motor0DirPin { get; set; }

            public int Motor0StepNeg { get; set; }

            public int Motor0StepPort { get; set; }

            public int Motor0StepPin { get; set; }

            /// <summary>
            /// Motor 0's enable signal is stored as the generic output 1, not output 0, with the
            /// same Active, Pin, Port and Neg quartet the inputs below use.
            /// </summary>
            [XmlElement(ElementName = "Output1Active")]
            public int Motor0EnableEnabled { get; set; }

            [XmlElement(ElementName = "Output1Pin")]
            public int Motor0EnablePin { get; set; }

            [XmlElement(ElementName = "Output1Port")]
            public int Motor0EnablePort { get; set; }

            [XmlElement(ElementName = "Output1Neg")]
            public int Motor0EnableInverted { get; set; }

            /// <summary>
            /// Inputs 0, 1 and 2 hold motor 0's high limit, low limit and home switch, in that
            /// order; element text that isn't an integer makes deserialization throw.
            /// </summary>
            [XmlElement(ElementName = "Input0Active")]
            public int Motor0HighEnabled { get; set; }

            [XmlElement(ElementName = "Input0Pin")]
            public int Motor0HighPin { get; set; }

            [XmlElement(ElementName = "Input0Port")]
            public int Motor0HighPort { get; set; }

            [XmlElement(ElementName = "Input0Neg")]
            public int Motor0HighInverted { get; set; }

            [XmlElement(ElementName = "Input1Active")]
            public int Motor0LowEnabled { get; set; }

            [XmlElement(ElementName = "Input1Pin")]
            public int Motor0LowPin { get; set; }

            [XmlElement(ElementName = "Input1Port")]
            public int Motor0LowPort { get; set; }

            [XmlElement(ElementName = "Input1Neg")]
            public int Motor0LowInverted { get; set; }

            [XmlElement(ElementName = "Input2Active")]
            public int Motor0HomeEnabled { get; set; }

            [XmlElement(ElementName = "Input2Pin")]
            public int Motor0HomePin { get; set; }

            [XmlElement(ElementName = "Input2Port")]
            public int Motor0HomePort { get; set; }

            [XmlElement(ElementName = "Input2Neg")]
            public int Motor0HomeInverted { get; set; }


            /// <summary>
            /// Returns 1 on every call and is not serialized.
            /// </summary>
            [XmlIgnore]
            public int Motor1ID { get { return 1; } }

            [XmlElement(ElementName = "Motor1Active")]
            public int Motor1IsEnabled { get; set; }

            public int Motor1DirNeg { get; set; }

            public int Motor1DirPort { get; set; }

            public int Motor1DirPin { get; set; }

            public int Motor1StepNeg { get; set; }

            public int Motor1StepPort { get; set; }

            public int Motor1StepPin { get; set; }

            /// <summary>
            /// Motor 1 shifts by one output and three inputs: output 2 for enable, then inputs 3, 4
            /// and 5 for high, low and home.
            /// </summary>
            [XmlElement(ElementName = "Output2Active")]
            public int Motor1EnableEnabled { get; set; }

            [XmlElement(ElementName = "Output2Pin")]
            public int Motor1EnablePin { get; set; }

            [XmlElement(ElementName = "Output2Port")]
            public int Motor1EnablePort { get; set; }

            [XmlElement(ElementName = "Output2Neg")]
            public int Motor1EnableInverted { get; set; }

            [XmlElement(ElementName = "Input3Active")]
            public int Motor1HighEnabled { get; set; }

            [XmlElement(ElementName = "Input3Pin")]
            public int Motor1HighPin { get; set; }

            [XmlElement(ElementName = "Input3Port")]
            public int Motor1HighPort { get; set; }

            [XmlElement(ElementName = "Input3Neg")]
            public int Motor1HighInverted { get; set; }

            [XmlElement(ElementName = "Input4Active")]
            public int Motor1LowEnabled { get; set; }

            [XmlElement(ElementName = "Input4Pin")]
            public int Motor1LowPin { get; set; }

            [XmlElement(ElementName = "Input4Port")]
            public int Motor1LowPort { get; set; }

            [XmlElement(ElementName = "Input4Neg")]
            public int Motor1LowInverted { get; set; }

            [XmlElement(ElementName = "Input5Active")]
            public int Motor1HomeEnabled { get; set; }

        }
    }
}
