/*
 * Maps a block of output settings in an XML configuration document onto integer properties of the
 * nested PreferencesAttribute class, and adds two private lookups that fetch an output's enabled
 * flag or pin by number. Each property carries an XmlElement name, so XmlSerializer reads and
 * writes it under that tag. For every tag shown, the tag number is the property number plus nine:
 * Output14 comes from the Output23 elements and Output20 from the Output29 ones. GetOutputEnabled
 * and GetOutputPin switch over output numbers 1 through 20 and read those same properties, so they
 * return whatever the last deserialization or setter stored.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Constants;

namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            /// <summary>
            /// Only the inverted flag of output 13 is declared in this block, and its element is
            /// Output22Neg, following the plus-nine offset. The attribute fixes the tag name, so
            /// renaming the property leaves the XML format unchanged, while changing ElementName
            /// stops existing files from filling this value.
            /// </summary>
            [XmlElement(ElementName = "Output22Neg")]
            public Int32 Output13Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output13Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output13Inverted = value; } }
            /// <summary>
            /// The enabled flag is an Int32 rather than a bool, so the serializer accepts any
            /// integer text in Output23Active and stores it as given. Text that is not an integer
            /// makes deserialization fail.
            /// </summary>
            [XmlElement(ElementName = "Output23Active")]
            public Int32 Output14Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output14Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output14Enabled = value; } }
            /// <summary>
            /// Pin and port are separate raw integers with no range check here; GetOutputPin reads
            /// this property when asked for output 14.
            /// </summary>
            [XmlElement(ElementName = "Output23Pin")]
            public Int32 Output14Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output14Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output14Pin = value; } }
            [XmlElement(ElementName = "Output23Port")]
            public Int32 Output14Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output14Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output14Port = value; } }
            /// <summary>
            /// NoInlining on both accessors keeps the JIT from inlining them, so every get and set
            /// remains a real method call; every property in the block is declared the same way.
            /// </summary>
            [XmlElement(ElementName = "Output23Neg")]
            public Int32 Output14Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output14Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output14Inverted = value; } }
            [XmlElement(ElementName = "Output24Active")]
            public Int32 Output15Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output15Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output15Enabled = value; } }
            [XmlElement(ElementName = "Output24Pin")]
            public Int32 Output15Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output15Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output15Pin = value; } }
            [XmlElement(ElementName = "Output24Port")]
            public Int32 Output15Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output15Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output15Port = value; } }
            [XmlElement(ElementName = "Output24Neg")]
            public Int32 Output15Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output15Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output15Inverted = value; } }
            /// <summary>
            /// Output16's enabled, pin, port and inverted values come from the four Output25
            /// elements. Each setter writes only its own backing field, so setting one value never
            /// changes the other three.
            /// </summary>
            [XmlElement(ElementName = "Output25Active")]
            public Int32 Output16Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output16Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output16Enabled = value; } }
            [XmlElement(ElementName = "Output25Pin")]
            public Int32 Output16Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output16Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output16Pin = value; } }
            [XmlElement(ElementName = "Output25Port")]
            public Int32 Output16Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output16Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output16Port = value; } }
            [XmlElement(ElementName = "Output25Neg")]
            public Int32 Output16Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output16Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output16Inverted = value; } }
            /// <summary>
            /// Output17 pairs with the Output26 tags: 17 plus 9 gives 26, the same rule behind
            /// every ElementName in this block.
            /// </summary>
            [XmlElement(ElementName = "Output26Active")]
            public Int32 Output17Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output17Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output17Enabled = value; } }
            [XmlElement(ElementName = "Output26Pin")]
            public Int32 Output17Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output17Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output17Pin = value; } }
            [XmlElement(ElementName = "Output26Port")]
            public Int32 Output17Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output17Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output17Port = value; } }
            [XmlElement(ElementName = "Output26Neg")]
            public Int32 Output17Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output17Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output17Inverted = value; } }
            [XmlElement(ElementName = "Output27Active")]
            public Int32 Output18Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output18Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output18Enabled = value; } }
            [XmlElement(ElementName = "Output27Pin")]
            public Int32 Output18Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output18Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output18Pin = value; } }
            [XmlElement(ElementName = "Output27Port")]
            public Int32 Output18Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output18Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output18Port = value; } }
            [XmlElement(ElementName = "Output27Neg")]
            public Int32 Output18Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output18Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output18Inverted = value; } }
            [XmlElement(ElementName = "Output28Active")]
            public Int32 Output19Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output19Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output19Enabled = value; } }
            [XmlElement(ElementName = "Output28Pin")]
            public Int32 Output19Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output19Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output19Pin = value; } }
            [XmlElement(ElementName = "Output28Port")]
            public Int32 Output19Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output19Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output19Port = value; } }
            [XmlElement(ElementName = "Output28Neg")]
            public Int32 Output19Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output19Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output19Inverted = value; } }
            /// <summary>
            /// Output20 is the highest number in the block and in both switches below; its tags are
            /// Output29Active, Output29Pin, Output29Port and Output29Neg.
            /// </summary>
            [XmlElement(ElementName = "Output29Active")]
            public Int32 Output20Enabled { [MethodImpl(MethodImplOptions.NoInlining)] get { return output20Enabled; } [MethodImpl(MethodImplOptions.NoInlining)] set { output20Enabled = value; } }
            [XmlElement(ElementName = "Output29Pin")]
            public Int32 Output20Pin { [MethodImpl(MethodImplOptions.NoInlining)] get { return output20Pin; } [MethodImpl(MethodImplOptions.NoInlining)] set { output20Pin = value; } }
            [XmlElement(ElementName = "Output29Port")]
            public Int32 Output20Port { [MethodImpl(MethodImplOptions.NoInlining)] get { return output20Port; } [MethodImpl(MethodImplOptions.NoInlining)] set { output20Port = value; } }
            [XmlElement(ElementName = "Output29Neg")]
            public Int32 Output20Inverted { [MethodImpl(MethodImplOptions.NoInlining)] get { return output20Inverted; } [MethodImpl(MethodImplOptions.NoInlining)] set { output20Inverted = value; } }

            /// <summary>
            /// Returns the enabled value for outputs numbered 1 to 20 through a direct switch, so
            /// the argument is the property number, not the XML tag number. For example,
            /// GetOutputEnabled(14) reads Output14Enabled, which was filled from the Output23Active
            /// element.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private int GetOutputEnabled(int output)
            {
                switch (output)
                {
                    // Case numbering starts at 1, so an output number of 0 falls through to the
                    // default branch.
                    case 1:
                        return this.Output1Enabled;
                    case 2:
                        return this.Output2Enabled;
                    case 3:
                        return this.Output3Enabled;
                    case 4:
                        return this.Output4Enabled;
                    case 5:
                        return this.Output5Enabled;
                    case 6:
                        return this.Output6Enabled;
                    case 7:
                        return this.Output7Enabled;
                    case 8:
                        return this.Output8Enabled;
                    case 9:
                        return this.Output9Enabled;
                    case 10:
                        return this.Output10Enabled;
                    case 11:
                        return this.Output11Enabled;
                    case 12:
                        return this.Output12Enabled;
                    case 13:
                        return this.Output13Enabled;
                    case 14:
                        return this.Output14Enabled;
                    case 15:
                        return this.Output15Enabled;
                    case 16:
                        return this.Output16Enabled;
                    case 17:
                        return this.Output17Enabled;
                    case 18:
                        return this.Output18Enabled;
                    case 19:
                        return this.Output19Enabled;
                    case 20:
                        return this.Output20Enabled;
                    // Numbers outside 1 to 20, such as 0, negatives or 21, return
                    // PMConstants.Int32DefaultValue instead of throwing. A caller whose real
                    // output holds that same value cannot tell the two cases apart from the result
                    // alone.
                    default:
                        return PMConstants.Int32DefaultValue;
                }
            }

            /// <summary>
            /// Works like GetOutputEnabled but returns the pin: GetOutputPin(17) yields
            /// Output17Pin, filled from Output26Pin. Adding an output means adding its properties
            /// and a matching case here and in GetOutputEnabled, because the two switches are kept
            /// in step by hand.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private int GetOutputPin(int output)
            {
                // The switch reads through the public properties rather than the backing fields,
                // so it goes through the same non-inlined getters that callers use.
                switch (output)
                {
                    case 1:
                        return this.Output1Pin;
                    case 2:
                        return this.Output2Pin;
                    case 3:
                        return this.Output3Pin;
                    case 4:
                        return this.Output4Pin;
                    case 5:
                        return this.Output5Pin;
                    case 6:
                        return this.Output6Pin;
                    case 7:
                        return this.Output7Pin;
                    case 8:
                        return this.Output8Pin;
                    case 9:
                        return this.Output9Pin;
                    case 10:
                        return this.Output10Pin;
                    case 11:
                        return this.Output11Pin;
                    case 12:
                        return this.Output12Pin;
                    case 13:
                        return this.Output13Pin;
                    case 14:
                        return this.Output14Pin;
                    case 15:
                        return this.Output15Pin;
                    case 16:
                        return this.Output16Pin;
                    case 17:
                        return this.Output17Pin;
                    case 18:
                        return this.Output18Pin;
                    case 19:
                        return this.Output19Pin;
                    case 20:
                        return this.Output20Pin;
                    // This is the same fallback as in GetOutputEnabled, so an invalid output
                    // number and a pin equal to PMConstants.Int32DefaultValue give the same
                    // result.
                    default:
                        return PMConstants.Int32DefaultValue;
                }
            }
        }
    }
}
