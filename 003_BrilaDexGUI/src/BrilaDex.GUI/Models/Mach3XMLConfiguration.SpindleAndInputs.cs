/*
 * Maps integer elements of the Preferences section onto named properties. This lets the XML
 * serializer read and write the spindle speed limits, the coolant settings, and the enabled, pin,
 * port and inverted settings of several inputs and two outputs. Each serialized property is a
 * plain get/set over a backing field. The element name in its attribute, not the property name,
 * decides which XML element fills it. The XmlIgnore properties are computed on every read: each
 * subtracts 6 from a stored number and passes the result to a GetOutput helper, so they follow any
 * change to that number and are never written to the XML.
 */
using System;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    [Serializable]
    [XmlRoot(ElementName = "profile")]
    public partial class Mach3XMLConfiguration
    {
        [Serializable]
        [XmlRoot(ElementName = "Preferences")]
        public partial class PreferencesAttribute
        {
            #region Properties
            /// <summary>
            /// Computed from SpindleCCWOutput, which is offset by 6 before the lookup, so a stored
            /// 7 asks GetOutputPort for index 1. Because of XmlIgnore, the serializer neither emits
            /// nor expects an element for this getter.
            /// </summary>
            [XmlIgnore]
            public int SpindleCCWPort
            {
                get => GetOutputPort(SpindleCCWOutput - 6);
            }

            /// <summary>
            /// Uses the same offset index as SpindleCCWPort, so port, pin and inverted all describe
            /// one entry. Changing the offset in only one of these getters would make them
            /// disagree.
            /// </summary>
            [XmlIgnore]
            public int SpindleCCWPin
            {
                get => GetOutputPin(SpindleCCWOutput - 6);
            }

            [XmlIgnore]
            public int SpindleCCWInverted
            {
                get => GetOutputInverted(SpindleCCWOutput - 6);
            }

            /// <summary>
            /// Lower spindle speed, taken from the LSPEED4 element. XmlSerializer parses the
            /// element text as an int, so non-integer text makes deserialization fail.
            /// </summary>
            [XmlElement(ElementName = "LSPEED4")]
            public int SpindleRPMMin
            {
                get { return this.spindleRPMMin; }
                set { this.spindleRPMMin = value; }
            }

            /// <summary>
            /// Upper spindle speed from SPEED4. Neither setter compares it with SpindleRPMMin, so
            /// any pair of ints is stored exactly as given.
            /// </summary>
            [XmlElement(ElementName = "SPEED4")]
            public int SpindleRPMMax
            {
                get { return this.spindleRPMMax; }
                set { this.spindleRPMMax = value; }
            }

            /// <summary>
            /// Kept as the raw int from NoFlood; no range is applied on read or write.
            /// </summary>
            [XmlElement(ElementName = "NoFlood")]
            public int CoolantNotUsed
            {
                get { return this.coolantNotUsed; }
                set { this.coolantNotUsed = value; }
            }

            /// <summary>
            /// The number stored under Mist is the source for the four computed Mist properties
            /// below, so setting it changes all of them at once.
            /// </summary>
            [XmlElement(ElementName = "Mist")]
            public int SpindleMistOutput
            {
                get { return this.spindleMistOutput; }
                set { this.spindleMistOutput = value; }
            }

            /// <summary>
            /// Unlike the counter-clockwise group, mist and flood also expose an enabled value,
            /// looked up with the same offset; for example, Mist = 8 gives index 2.
            /// </summary>
            [XmlIgnore]
            public int SpindleMistOutputEnabled
            {
                get => GetOutputEnabled(SpindleMistOutput - 6);
            }
            [XmlIgnore]
            public int SpindleMistPin
            {
                get => GetOutputPin(SpindleMistOutput - 6);
            }

            [XmlIgnore]
            public int SpindleMistPort
            {
                get => GetOutputPort(SpindleMistOutput - 6);
            }

            [XmlIgnore]
            public int SpindleMistInverted
            {
                get => GetOutputInverted(SpindleMistOutput - 6);
            }


            /// <summary>
            /// Same scheme as Mist: the serialized Flood number feeds the four computed properties
            /// that follow, each passing SpindleFloodOutput - 6 to its helper.
            /// </summary>
            [XmlElement(ElementName = "Flood")]
            public int SpindleFloodOutput
            {
                get { return this.spindleFloodOutput; }
                set { this.spindleFloodOutput = value; }
            }



            /// <summary>
            /// A Flood value of 6 passes index 0 to GetOutputEnabled, and any value below 6 passes
            /// a negative index.
            /// </summary>
            [XmlIgnore]
            public int SpindleFloodOutputEnabled
            {
                get => GetOutputEnabled(SpindleFloodOutput - 6);
            }

            [XmlIgnore]
            public int SpindleFloodPin
            {
                get => GetOutputPin(SpindleFloodOutput - 6);
            }

            [XmlIgnore]
            public int SpindleFloodPort
            {
                get => GetOutputPort(SpindleFloodOutput - 6);
            }
            /// <summary>
            /// Completes the flood group with the same index as the port, pin and enabled getters
            /// above.
            /// </summary>
            [XmlIgnore]
            public int SpindleFloodInverted
            {
                get => GetOutputInverted(SpindleFloodOutput - 6);
            }

            /// <summary>
            /// The property numbering does not follow the element numbering: Input1 reads the
            /// Input18 elements, Input2 Input19, Input3 Input20 and Input4 Input21. Match XML files
            /// by the attribute, not the name. Each input is a group of four elements ending in
            /// Active, Pin, Port and Neg, stored in the Enabled, Pin, Port and Inverted properties.
            /// </summary>
            [XmlElement(ElementName = "Input18Active")]
            public int Input1Enabled
            {
                get { return this.input1Enabled; }
                set { this.input1Enabled = value; }
            }

            [XmlElement(ElementName = "Input18Pin")]
            public int Input1Pin
            {
                get { return this.input1Pin; }
                set { this.input1Pin = value; }
            }

            [XmlElement(ElementName = "Input18Port")]
            public int Input1Port
            {
                get { return this.input1Port; }
                set { this.input1Port = value; }
            }

            [XmlElement(ElementName = "Input18Neg")]
            public int Input1Inverted
            {
                get { return this.input1Inverted; }
                set { this.input1Inverted = value; }
            }

            /// <summary>
            /// Second input group, stored under Input19; it is a plain pass-through like the first.
            /// </summary>
            [XmlElement(ElementName = "Input19Active")]
            public int Input2Enabled
            {
                get { return this.input2Enabled; }
                set { this.input2Enabled = value; }
            }

            [XmlElement(ElementName = "Input19Pin")]
            public int Input2Pin
            {
                get { return this.input2Pin; }
                set { this.input2Pin = value; }
            }

            [XmlElement(ElementName = "Input19Port")]
            public int Input2Port
            {
                get { return this.input2Port; }
                set { this.input2Port = value; }
            }

            [XmlElement(ElementName = "Input19Neg")]
            public int Input2Inverted
            {
                get { return this.input2Inverted; }
                set { this.input2Inverted = value; }
            }

            /// <summary>
            /// Third group from the Input20 elements; its setters store values without checking the
            /// pin or port against anything.
            /// </summary>
            [XmlElement(ElementName = "Input20Active")]
            public int Input3Enabled
            {
                get { return this.input3Enabled; }
                set { this.input3Enabled = value; }
            }

            [XmlElement(ElementName = "Input20Pin")]
            public int Input3Pin
            {
                get { return this.input3Pin; }
                set { this.input3Pin = value; }
            }

            [XmlElement(ElementName = "Input20Port")]
            public int Input3Port
            {
                get { return this.input3Port; }
                set { this.input3Port = value; }
            }

            [XmlElement(ElementName = "Input20Neg")]
            public int Input3Inverted
            {
                get { return this.input3Inverted; }
                set { this.input3Inverted = value; }
            }

            [XmlElement(ElementName = "Input21Active")]
            public int Input4Enabled
            {
                get { return this.input4Enabled; }
                set { this.input4Enabled = value; }
            }

            [XmlElement(ElementName = "Input21Pin")]
            public int Input4Pin
            {
                get { return this.input4Pin; }
                set { this.input4Pin = value; }
            }

            [XmlElement(ElementName = "Input21Port")]
            public int Input4Port
            {
                get { return this.input4Port; }
                set { this.input4Port = value; }
            }

            [XmlElement(ElementName = "Input21Neg")]
            public int Input4Inverted
            {
                get { return this.input4Inverted; }
                set { this.input4Inverted = value; }
            }

            /// <summary>
            /// Probe settings come from the Input22 group, continuing the same four-element pattern
            /// after Input21.
            /// </summary>
            [XmlElement(ElementName = "Input22Active")]
            public int InputProbeEnabled
            {
                get { return this.inputProbeEnabled; }
                set { this.inputProbeEnabled = value; }
            }

            [XmlElement(ElementName = "Input22Pin")]
            public int InputProbePin
            {
                get { return this.inputProbePin; }
                set { this.inputProbePin = value; }
            }

            [XmlElement(ElementName = "Input22Port")]
            public int InputProbePort
            {
                get { return this.inputProbePort; }
                set { this.inputProbePort = value; }
            }

            [XmlElement(ElementName = "Input22Neg")]
            public int InputProbeInverted
            {
                get { return this.inputProbeInverted; }
                set { this.inputProbeInverted = value; }
            }

            /// <summary>
            /// The emergency stop group uses Input25, skipping 23 and 24 in this sequence, so a
            /// file's Input25 elements land here rather than in a numbered input.
            /// </summary>
            [XmlElement(ElementName = "Input25Active")]
            public int InputEstopEnabled
            {
                get { return this.inputEstopEnabled; }
                set { this.inputEstopEnabled = value; }
            }

            [XmlElement(ElementName = "Input25Pin")]
            public int InputEstopPin
            {
                get { return this.inputEstopPin; }
                set { this.inputEstopPin = value; }
            }

            [XmlElement(ElementName = "Input25Port")]
            public int InputEstopPort
            {
                get { return this.inputEstopPort; }
                set { this.inputEstopPort = value; }
            }

            [XmlElement(ElementName = "Input25Neg")]
            public int InputEstopInverted
            {
                get { return this.inputEstopInverted; }
                set { this.inputEstopInverted = value; }
            }

            /// <summary>
            /// Output1 reads the Output7 elements and Output2 reads Output8. Unlike the computed
            /// spindle properties, these store their values directly and are written back when the
            /// object is serialized.
            /// </summary>
            [XmlElement(ElementName = "Output7Active")]
            public int Output1Enabled
            {
                get { return this.output1Enabled; }
                set { this.output1Enabled = value; }
            }

            [XmlElement(ElementName = "Output7Pin")]
            public int Output1Pin
            {
                get { return this.output1Pin; }
                set { this.output1Pin = value; }
            }

            [XmlElement(ElementName = "Output7Port")]
            public int Output1Port
            {
                get { return this.output1Port; }
                set { this.output1Port = value; }
            }

            [XmlElement(ElementName = "Output7Neg")]
            public int Output1Inverted
            {
                get { return this.output1Inverted; }
                set { this.output1Inverted = value; }
            }

            /// <summary>
            /// Output8 group for Output2, with the same four-element layout as Output7.
            /// </summary>
            [XmlElement(ElementName = "Output8Active")]
            public int Output2Enabled
            {
                get { return this.output2Enabled; }
                set { this.output2Enabled = value; }
            }

            [XmlElement(ElementName = "Output8Pin")]
            public int Output2Pin
            {
                get { return this.output2Pin; }
                set { this.output2Pin = value; }
            }

            [XmlElement(ElementName = "Output8Port")]
            public int Output2Port
            {
                get { return this.output2Port; }
                set { this.output2Port = value; }
            }

            /// <summary>
            /// Neg stays an int like the other Neg elements, so whatever integer the file holds
            /// survives a read and write unchanged rather than being reduced to true or false.
            /// </summary>
            [XmlElement(ElementName = "Output8Neg")]
            public int Output2Inverted
            {
                get { return this.output2Inverted; }
                set { this.output2Inverted = value; }
            }
            #endregion
        }
    }
}
