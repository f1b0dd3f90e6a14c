/*
 * Maps a run of integer settings in the nested PreferencesAttribute class onto XML elements, so
 * XmlSerializer reads and writes them as child elements of the preferences node. Each property
 * passes straight through to a backing field in another part of the partial class, with no range
 * check or conversion, so callers see whatever integer the XML holds. The property numbers and
 * element numbers differ: properties 3 to 6 map to elements 9 to 12, and properties 7 to 13 map to
 * elements 16 to 22. Every accessor is marked NoInlining.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
    public partial class Mach3XMLConfiguration
    {
        public partial class PreferencesAttribute
        {
            /// <summary>
            /// The XmlElement name, not the property name, decides what XML is read and written:
            /// Output3Enabled is filled from an Output9Active element, six higher than the property
            /// number. Renaming the property does not affect stored files. Changing ElementName
            /// does: XmlSerializer ignores unknown elements by default, so the old element would be
            /// skipped without error and the field would keep its default.
            /// </summary>
            [XmlElement( ElementName = "Output9Active" )]
            public int Output3Enabled
            {
                // NoInlining stops the JIT from inlining this getter, so each read stays a real
                // method call; the attribute changes neither the returned value nor serialization.
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    // Returns the backing field as stored. If the XML has no Output9Active
                    // element, XmlSerializer never calls the setter, and this returns whatever the
                    // field held after construction.
                    return output3Enabled;
                }
                // Because the property type is int, XmlSerializer parses the element text as an
                // integer before calling this setter. Text such as "1.5", or an empty element,
                // makes Deserialize throw InvalidOperationException instead of reaching here.
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    // Stores the value unchanged. A negative or very large number is accepted here
                    // and is written back out the same way on the next serialization.
                    output3Enabled = value;
                }
            }

            /// <summary>
            /// Uses the same offset as the property above, so property 3 reads Output9Pin. Element
            /// names must stay unique across all parts of PreferencesAttribute, because two members
            /// mapped to the same name make XmlSerializer throw when it builds the serializer for
            /// the type.
            /// </summary>
            [XmlElement( ElementName = "Output9Pin" )]
            public int Output3Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output3Pin;
                }
                // The setter carries NoInlining as well. XmlSerializer still calls the accessors
                // at run time either way, so the attribute does not change what gets read or
                // written.
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output3Pin = value;
                }
            }

            /// <summary>
            /// Output3Port shares the Output9 prefix with the three properties around it. The four
            /// settings of one output (Active, Pin, Port, Neg) are tied together only by the
            /// matching element number, not by any grouping object.
            /// </summary>
            [XmlElement( ElementName = "Output9Port" )]
            public int Output3Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    // Returns only this field. Port and Pin are not linked, so changing one never
                    // updates the other.
                    return output3Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output3Port = value;
                }
            }

            /// <summary>
            /// The Neg element feeds an int rather than a bool, so XML values other than 0 and 1
            /// reach callers unchanged and are written back as they were read.
            /// </summary>
            [XmlElement( ElementName = "Output9Neg" )]
            public int Output3Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output3Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output3Inverted = value;
                }
            }

            /// <summary>
            /// Offset check for the next output: 4 + 6 = 10, so Output4Enabled maps to
            /// Output10Active. The Pin, Port and Neg elements below follow the same Output10
            /// prefix.
            /// </summary>
            [XmlElement( ElementName = "Output10Active" )]
            public int Output4Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output4Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output4Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output10Pin" )]
            public int Output4Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output4Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    // Assigns the field directly; nothing here raises a change notification, so
                    // code that shows this value must read it again after it is set.
                    output4Pin = value;
                }
            }

            [XmlElement( ElementName = "Output10Port" )]
            public int Output4Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output4Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output4Port = value;
                }
            }

            [XmlElement( ElementName = "Output10Neg" )]
            public int Output4Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output4Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output4Inverted = value;
                }
            }

            /// <summary>
            /// 5 + 6 = 11, so the Output11 elements land on the property set numbered 5.
            /// </summary>
            [XmlElement( ElementName = "Output11Active" )]
            public int Output5Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output5Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output5Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output11Pin" )]
            public int Output5Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output5Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output5Pin = value;
                }
            }

            [XmlElement( ElementName = "Output11Port" )]
            public int Output5Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output5Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output5Port = value;
                }
            }

            [XmlElement( ElementName = "Output11Neg" )]
            public int Output5Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    // Returns the stored integer as read from Output11Neg, with no mapping to true
                    // or false.
                    return output5Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output5Inverted = value;
                }
            }

            /// <summary>
            /// 6 + 6 = 12 is the last element read with an offset of six; the next property set
            /// jumps to a new offset.
            /// </summary>
            [XmlElement( ElementName = "Output12Active" )]
            public int Output6Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output6Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output6Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output12Pin" )]
            public int Output6Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output6Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output6Pin = value;
                }
            }

            [XmlElement( ElementName = "Output12Port" )]
            public int Output6Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output6Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output6Port = value;
                }
            }

            [XmlElement( ElementName = "Output12Neg" )]
            public int Output6Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output6Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output6Inverted = value;
                }
            }

            /// <summary>
            /// The offset changes here: Output7Enabled maps to Output16Active, so 7 + 9 = 16. No
            /// element declared in this file uses the numbers 13 to 15. From here to the end, each
            /// property number plus nine gives its element number.
            /// </summary>
            [XmlElement( ElementName = "Output16Active" )]
            public int Output7Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output7Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output7Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output16Pin" )]
            public int Output7Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output7Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output7Pin = value;
                }
            }

            [XmlElement( ElementName = "Output16Port" )]
            public int Output7Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output7Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output7Port = value;
                }
            }

            [XmlElement( ElementName = "Output16Neg" )]
            public int Output7Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output7Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output7Inverted = value;
                }
            }

            /// <summary>
            /// 8 + 9 = 17, so Output8Enabled is read from Output17Active. An off-by-one slip in
            /// these numbers would swap settings between outputs without any error at load time.
            /// </summary>
            [XmlElement( ElementName = "Output17Active" )]
            public int Output8Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output8Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output8Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output17Pin" )]
            public int Output8Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output8Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output8Pin = value;
                }
            }

            [XmlElement( ElementName = "Output17Port" )]
            public int Output8Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output8Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output8Port = value;
                }
            }

            [XmlElement( ElementName = "Output17Neg" )]
            public int Output8Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output8Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output8Inverted = value;
                }
            }

            /// <summary>
            /// Output9Enabled maps to Output18Active, while Output3Enabled near the top maps to
            /// Output9Active. The same digit in a property name and an element name refers to
            /// different settings, so search by element name when tracing a value from a file.
            /// </summary>
            [XmlElement( ElementName = "Output18Active" )]
            public int Output9Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output9Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output9Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output18Pin" )]
            public int Output9Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output9Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output9Pin = value;
                }
            }

            [XmlElement( ElementName = "Output18Port" )]
            public int Output9Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    // Like the other port getters, this returns the raw integer, with no lookup or
                    // validation against other settings.
                    return output9Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output9Port = value;
                }
            }

            [XmlElement( ElementName = "Output18Neg" )]
            public int Output9Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output9Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output9Inverted = value;
                }
            }

            /// <summary>
            /// 10 + 9 = 19, so Output10Enabled and the three properties after it read the Output19
            /// elements.
            /// </summary>
            [XmlElement( ElementName = "Output19Active" )]
            public int Output10Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output10Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output10Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output19Pin" )]
            public int Output10Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output10Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output10Pin = value;
                }
            }

            [XmlElement( ElementName = "Output19Port" )]
            public int Output10Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output10Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output10Port = value;
                }
            }

            [XmlElement( ElementName = "Output19Neg" )]
            public int Output10Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output10Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output10Inverted = value;
                }
            }

            /// <summary>
            /// 11 + 9 = 20, so this set reads the Output20 elements.
            /// </summary>
            [XmlElement( ElementName = "Output20Active" )]
            public int Output11Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output11Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output11Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output20Pin" )]
            public int Output11Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output11Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output11Pin = value;
                }
            }

            [XmlElement( ElementName = "Output20Port" )]
            public int Output11Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output11Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output11Port = value;
                }
            }

            [XmlElement( ElementName = "Output20Neg" )]
            public int Output11Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output11Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output11Inverted = value;
                }
            }

            /// <summary>
            /// 12 + 9 = 21, so this set reads the Output21 elements.
            /// </summary>
            [XmlElement( ElementName = "Output21Active" )]
            public int Output12Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output12Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output12Enabled = value;
                }
            }

            [XmlElement( ElementName = "Output21Pin" )]
            public int Output12Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output12Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output12Pin = value;
                }
            }

            [XmlElement( ElementName = "Output21Port" )]
            public int Output12Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output12Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output12Port = value;
                }
            }

            [XmlElement( ElementName = "Output21Neg" )]
            public int Output12Inverted
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output12Inverted;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output12Inverted = value;
                }
            }

            /// <summary>
            /// 13 + 9 = 22, so Output13Enabled and the two properties after it read the Output22
            /// elements.
            /// </summary>
            [XmlElement( ElementName = "Output22Active" )]
            public int Output13Enabled
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output13Enabled;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output13Enabled = value;
                }
            }

            /// <summary>
            /// As with every pin property here, the value is an int with no bounds, so this class
            /// does not enforce which pin numbers are valid.
            /// </summary>
            [XmlElement( ElementName = "Output22Pin" )]
            public int Output13Pin
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output13Pin;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    output13Pin = value;
                }
            }

            /// <summary>
            /// Output13Port is the last member declared in this file; its setter, like the others,
            /// only assigns the field.
            /// </summary>
            [XmlElement( ElementName = "Output22Port" )]
            public int Output13Port
            {
                [MethodImpl( MethodImplOptions.NoInlining )]
                get
                {
                    return output13Port;
                }
                [MethodImpl( MethodImplOptions.NoInlining )]
                set
                {
                    // The setter updates the same field the getter returns, so a value set in code
                    // is what XmlSerializer writes as Output22Port on the next Serialize call.
                    output13Port = value;
                }
            }
        }
    }
}
