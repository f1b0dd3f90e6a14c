/*
 * Maps preference XML elements onto named properties of this nested PreferencesAttribute class:
 * the Motor5 low and home input settings, the Motor5 high inversion flag, and per-axis settings
 * for X, Y, Z and A. XmlSerializer reads and writes each XmlElement property under its element
 * name, and those names carry the axis index 0 to 3. The members marked XmlIgnore are left out of
 * the XML. Their values are computed from the stored fields each time they are read.
 */
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            [XmlElement(ElementName = "Input15Neg")]
            public int Motor5HighInverted { get; set; }

            /// <summary>
            /// The low input uses the Input16 element prefix and the home input uses Input17. In
            /// the property names, Active becomes Enabled and Neg becomes Inverted, and every value
            /// is stored as an int.
            /// </summary>
            [XmlElement(ElementName = "Input16Active")]
            public int Motor5LowEnabled { get; set; }

            [XmlElement(ElementName = "Input16Pin")]
            public int Motor5LowPin { get; set; }

            [XmlElement(ElementName = "Input16Port")]
            public int Motor5LowPort { get; set; }

            [XmlElement(ElementName = "Input16Neg")]
            public int Motor5LowInverted { get; set; }

            [XmlElement(ElementName = "Input17Active")]
            public int Motor5HomeEnabled { get; set; }

            [XmlElement(ElementName = "Input17Pin")]
            public int Motor5HomePin { get; set; }

            [XmlElement(ElementName = "Input17Port")]
            public int Motor5HomePort { get; set; }

            [XmlElement(ElementName = "Input17Neg")]
            public int Motor5HomeInverted { get; set; }

            /// <summary>
            /// Fixed index that matches the 0 suffix in the X element names below, such as Vel0 and
            /// M0Max.
            /// </summary>
            [XmlIgnore]
            public int AxisXID { get { return 0; } }

            [XmlElement(ElementName = "Vel0")]
            public double AxisXVel { get; set; }
            /// <summary>
            /// Scales the stored velocity by 60 on every read, so a Vel0 of 25 reads as 1500.
            /// Changing AxisXVel changes this value at once.
            /// </summary>
            [XmlIgnore]
            public double AxisXVelMmMin { get { return this.AxisXVel * 60; } }

            [XmlElement(ElementName = "Acc0")]
            public double AxisXAccel { get; set; }

            [XmlElement(ElementName = "Steps0")]
            public double AxisXSteps { get; set; }

            [XmlElement(ElementName = "M0Max")]
            public double AxisXLimitHigh { get; set; }

            [XmlElement(ElementName = "M0Min")]
            public double AxisXLimitLow { get; set; }

            /// <summary>
            /// Stored as an int, unlike the double-valued velocity, acceleration and limit fields.
            /// </summary>
            [XmlElement(ElementName = "RefSpeed0")]
            public int AxisXHomeSpeedPercent { get; set; }

            /// <summary>
            /// This is the raw value of M0RefHome; AxisXHomeOffset divides it by AxisXSteps.
            /// </summary>
            [XmlElement(ElementName = "M0RefHome")]
            public double AxisXHomeOffsetInSteps { get; set; }

            [XmlIgnore]
            public double AxisXHomeOffset
            {
                get
                {
                    // Double division by zero does not throw; it gives infinity or NaN. This guard
                    // makes an unset or zero Steps0 read as an offset of 0.
                    if (this.AxisXSteps == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        // For example, an M0RefHome of 800 with a Steps0 of 400 gives 2.
                        return this.AxisXHomeOffsetInSteps / this.AxisXSteps;
                    }
                }
            }

            [XmlElement(ElementName = "M0Neg")]
            public int AxisXHomeNeg { get; set; }

            /// <summary>
            /// Kept as the raw int from Slave0; nothing in this class reads or interprets it.
            /// </summary>
            [XmlElement(ElementName = "Slave0")]
            public int AxisXSlavedAxis { get; set; }

            /// <summary>
            /// The Y fields follow the same pattern as X, with index 1 in every element name.
            /// </summary>
            [XmlIgnore]
            public int AxisYID { get { return 1; } }

            [XmlElement(ElementName = "Vel1")]
            public double AxisYVel { get; set; }
            [XmlIgnore]
            public double AxisYVelMmMin { get { return this.AxisYVel * 60; } }

            [XmlElement(ElementName = "Acc1")]
            public double AxisYAccel { get; set; }

            [XmlElement(ElementName = "Steps1")]
            public double AxisYSteps { get; set; }

            [XmlElement(ElementName = "M1Max")]
            public double AxisYLimitHigh { get; set; }

            [XmlElement(ElementName = "M1Min")]
            public double AxisYLimitLow { get; set; }

            [XmlElement(ElementName = "RefSpeed1")]
            public int AxisYHomeSpeedPercent { get; set; }

            [XmlElement(ElementName = "M1RefHome")]
            public double AxisYHomeOffsetInSteps { get; set; }

            [XmlIgnore]
            public double AxisYHomeOffset
            {
                get
                {
                    // Same zero-steps guard as X, so a missing Steps1 reads as 0 rather than
                    // infinity or NaN.
                    if (this.AxisYSteps == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return this.AxisYHomeOffsetInSteps / this.AxisYSteps;
                    }
                }
            }

            [XmlElement(ElementName = "M1Neg")]
            public int AxisYHomeNeg { get; set; }

            [XmlElement(ElementName = "Slave1")]
            public int AxisYSlavedAxis { get; set; }

            /// <summary>
            /// The Z fields use index 2 in their element names.
            /// </summary>
            [XmlIgnore]
            public int AxisZID { get { return 2; } }

            [XmlElement(ElementName = "Vel2")]
            public double AxisZVel { get; set; }
            [XmlIgnore]
            public double AxisZVelMmMin { get { return this.AxisZVel * 60; } }

            [XmlElement(ElementName = "Acc2")]
            public double AxisZAccel { get; set; }

            [XmlElement(ElementName = "Steps2")]
            public double AxisZSteps { get; set; }

            [XmlElement(ElementName = "M2Max")]
            public double AxisZLimitHigh { get; set; }

            [XmlElement(ElementName = "M2Min")]
            public double AxisZLimitLow { get; set; }

            [XmlElement(ElementName = "RefSpeed2")]
            public int AxisZHomeSpeedPercent { get; set; }

            [XmlElement(ElementName = "M2RefHome")]
            public double AxisZHomeOffsetInSteps { get; set; }

            [XmlIgnore]
            public double AxisZHomeOffset
            {
                get
                {
                    // A zero Steps2 reads as an offset of 0.
                    if (this.AxisZSteps == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return this.AxisZHomeOffsetInSteps / this.AxisZSteps;
                    }
                }
            }

            [XmlElement(ElementName = "M2Neg")]
            public int AxisZHomeNeg { get; set; }

            [XmlElement(ElementName = "Slave2")]
            public int AxisZSlavedAxis { get; set; }

            /// <summary>
            /// The A fields use index 3 in their element names.
            /// </summary>
            [XmlIgnore]
            public int AxisAID { get { return 3; } }

            [XmlElement(ElementName = "Vel3")]
            public double AxisAVel { get; set; }
            /// <summary>
            /// Uses the same factor of 60 as the other axes, so 10 reads as 600.
            /// </summary>
            [XmlIgnore]
            public double AxisAVelMmMin { get { return this.AxisAVel * 60; } }

            /// <summary>
            /// Stored under Acc3, alongside Vel3 above.
            /// </summary>
            [XmlElement(ElementName = "Acc3")]
            public double AxisAAccel { get; set; }
        }
    }
}
