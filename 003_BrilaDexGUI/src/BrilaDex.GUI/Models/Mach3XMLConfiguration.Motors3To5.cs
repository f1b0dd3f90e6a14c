/*
 * Maps the Mach3 preference elements for motors 3 to 5 onto motor-named integer properties of the
 * nested preferences class, so XmlSerializer reads and writes them together with the class's other
 * partial declarations. XmlElement binds generic numbered input and output elements to per-motor
 * names, while properties without it use their own names as element names. Every property here is
 * a plain int, so a missing element leaves 0 and non-integer element text makes deserialization
 * throw.
 */
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    #region Mach3 Preferences

    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            #region Motor3
            /// <summary>
            /// Input numbers follow the motor number: motor N takes 3N, 3N+1 and 3N+2 for high, low
            /// and home, so motor 3 gets 10 for low and 11 for home, and motor 4 gets 12, 13 and
            /// 14.
            /// </summary>
            [XmlElement(ElementName = "Input10Port")]
            public int Motor3LowPort { get; set; }
            [XmlElement(ElementName = "Input10Neg")]
            public int Motor3LowInverted { get; set; }
            [XmlElement(ElementName = "Input11Active")]
            public int Motor3HomeEnabled { get; set; }
            [XmlElement(ElementName = "Input11Pin")]
            public int Motor3HomePin { get; set; }
            [XmlElement(ElementName = "Input11Port")]
            public int Motor3HomePort { get; set; }
            [XmlElement(ElementName = "Input11Neg")]
            public int Motor3HomeInverted { get; set; }
            #endregion Motor3

            #region Motor4
            /// <summary>
            /// The motor number is computed rather than stored, and XmlIgnore keeps it out of
            /// serialized XML.
            /// </summary>
            [XmlIgnore]
            public int Motor4ID => 4;
            [XmlElement(ElementName = "Motor4Active")]
            public int Motor4IsEnabled { get; set; }
            /// <summary>
            /// With no XmlElement, these six map to elements named exactly like the properties,
            /// such as Motor4DirNeg, so renaming a property changes the XML it reads and writes.
            /// </summary>
            public int Motor4DirNeg { get; set; }
            public int Motor4DirPort { get; set; }
            public int Motor4DirPin { get; set; }

            public int Motor4StepNeg { get; set; }
            public int Motor4StepPort { get; set; }
            public int Motor4StepPin { get; set; }

            /// <summary>
            /// The enable output is numbered one above the motor, so motor 4 uses Output5 and motor
            /// 5 uses Output6.
            /// </summary>
            [XmlElement(ElementName = "Output5Active")]
            public int Motor4EnableEnabled { get; set; }
            [XmlElement(ElementName = "Output5Pin")]
            public int Motor4EnablePin { get; set; }
            [XmlElement(ElementName = "Output5Port")]
            public int Motor4EnablePort { get; set; }
            [XmlElement(ElementName = "Output5Neg")]
            public int Motor4EnableInverted { get; set; }

            [XmlElement(ElementName = "Input12Active")]
            public int Motor4HighEnabled { get; set; }
            [XmlElement(ElementName = "Input12Pin")]
            public int Motor4HighPin { get; set; }
            [XmlElement(ElementName = "Input12Port")]
            public int Motor4HighPort { get; set; }
            [XmlElement(ElementName = "Input12Neg")]
            public int Motor4HighInverted { get; set; }

            [XmlElement(ElementName = "Input13Active")]
            public int Motor4LowEnabled { get; set; }
            [XmlElement(ElementName = "Input13Pin")]
            public int Motor4LowPin { get; set; }
            [XmlElement(ElementName = "Input13Port")]
            public int Motor4LowPort { get; set; }
            [XmlElement(ElementName = "Input13Neg")]
            public int Motor4LowInverted { get; set; }

            [XmlElement(ElementName = "Input14Active")]
            public int Motor4HomeEnabled { get; set; }
            [XmlElement(ElementName = "Input14Pin")]
            public int Motor4HomePin { get; set; }
            [XmlElement(ElementName = "Input14Port")]
            public int Motor4HomePort { get; set; }
            [XmlElement(ElementName = "Input14Neg")]
            public int Motor4HomeInverted { get; set; }
            #endregion Motor4

            #region Motor5
            [XmlIgnore]
            public int Motor5ID => 5;
            [XmlElement(ElementName = "Motor5Active")]
            public int Motor5IsEnabled { get; set; }
            /// <summary>
            /// Direction and step settings again use their property names as element names, as for
            /// motor 4.
            /// </summary>
            public int Motor5DirNeg { get; set; }
            public int Motor5DirPort { get; set; }
            public int Motor5DirPin { get; set; }

            public int Motor5StepNeg { get; set; }
            public int Motor5StepPort { get; set; }
            public int Motor5StepPin { get; set; }

            [XmlElement(ElementName = "Output6Active")]
            public int Motor5EnableEnabled { get; set; }
            [XmlElement(ElementName = "Output6Pin")]
            public int Motor5EnablePin { get; set; }
            [XmlElement(ElementName = "Output6Port")]
            public int Motor5EnablePort { get; set; }
            [XmlElement(ElementName = "Output6Neg")]
            public int Motor5EnableInverted { get; set; }

            /// <summary>
            /// The high limit for motor 5 is input 3 × 5 = 15, following the same numbering as
            /// motors 3 and 4.
            /// </summary>
            [XmlElement(ElementName = "Input15Active")]
            public int Motor5HighEnabled { get; set; }
            [XmlElement(ElementName = "Input15Pin")]
            public int Motor5HighPin { get; set; }
            [XmlElement(ElementName = "Input15Port")]
            public int Motor5HighPort { get; set; }
            #endregion Motor5
        }
    }

}
#endregion
