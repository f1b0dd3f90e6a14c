/*
 * Maps the motor 1 home input and the motor 2 and motor 3 settings of a machine configuration XML
 * preferences block onto integer properties that XmlSerializer reads and writes. Each property
 * passes straight through to a same-named lowercase field, with no conversion or checks. Loading a
 * file fills the fields, and saving reads them back unchanged. Where an XmlElement attribute is
 * present, the XML element is the generic input or output slot, such as Input6Pin or
 * Output3Active, rather than the property name. Properties without that attribute use their own
 * name as the element name, and the two motor ID properties are fixed constants kept out of the
 * XML.
 */
namespace BrilaDex.GUI.Models {
	using System.Xml.Serialization;


	public partial class Mach3XMLConfiguration {
		public partial class PreferencesAttribute {
			/// <summary>
			/// Motor 1's home switch is stored in the Input5 slot. Input slots follow a pattern for
			/// motor n: high limit at Input(3n), low limit at Input(3n+1), home at Input(3n+2). So
			/// motor 1 home is 3*1+2 = 5, and motor 2 home is 3*2+2 = 8.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Pin")]
			public int Motor1HomePin {
				// NoInlining makes each accessor in this file a real method call that the JIT does
				// not fold into its callers. It has no effect on which elements XmlSerializer
				// reads or writes.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor1HomePin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor1HomePin = value; }
			}

			/// <summary>
			/// Port and pin are separate integers. XmlSerializer parses the element text as an int,
			/// so a non-numeric value makes deserialization throw an InvalidOperationException
			/// instead of storing a default.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Port")]
			public int Motor1HomePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor1HomePort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor1HomePort = value; }
			}

			/// <summary>
			/// Inverted flags are ints, not bools, so the XML text must be an integer such as 0 or
			/// 1. The text true or false fails integer parsing and aborts the load.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input5Neg")]
			public int Motor1HomeInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor1HomeInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor1HomeInverted = value; }
			}
			
			/// <summary>
			/// Has only a getter, which returns the constant 2. XmlIgnore keeps it out of both
			/// reading and writing, so its value comes from code alone and nothing in a file can
			/// change it.
			/// </summary>
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public int Motor2ID { 
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get 
				{
					return 0x2;
				}
			}
			
			/// <summary>
			/// Motor2Active is the motor's own element and is separate from Output3Active, which
			/// binds to Motor2EnableEnabled further down. The serializer reads the two
			/// independently, so a file may set one without the other.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Motor2Active")]
			public int Motor2IsEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2IsEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2IsEnabled = value; }
			}

			/// <summary>
			/// The direction and step properties carry no XmlElement attribute, so the serializer
			/// uses the property name itself as the element, for example Motor2DirNeg. Renaming one
			/// of these properties changes the element it binds to, and existing files would then
			/// no longer fill it. An attributed property keeps its element name under a rename
			/// because ElementName fixes it.
			/// </summary>
			public int Motor2DirNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2DirNeg; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2DirNeg = value; }
			}

			/// <summary>
			/// Element name is Motor2DirPort. The value is stored as given, with no range check
			/// against the ports the program supports.
			/// </summary>
			public int Motor2DirPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2DirPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2DirPort = value; }
			}

			/// <summary>
			/// Element name is Motor2DirPin. Like the port, any integer in the file is accepted and
			/// kept as is.
			/// </summary>
			public int Motor2DirPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2DirPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2DirPin = value; }
			}

			/// <summary>
			/// The step group mirrors the direction group: Neg, Port and Pin, each a raw int
			/// serialized under its property name.
			/// </summary>
			public int Motor2StepNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2StepNeg; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2StepNeg = value; }
			}

			public int Motor2StepPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2StepPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2StepPort = value; }
			}

			public int Motor2StepPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2StepPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2StepPin = value; }
			}
			
			/// <summary>
			/// Motor n's enable output is in slot Output(n+1). Motor 2 therefore uses Output3 and
			/// motor 3 uses Output4, and the four enable properties map to that slot's Active, Pin,
			/// Port and Neg elements.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Active")]
			public int Motor2EnableEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2EnableEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2EnableEnabled = value; }
			}

			/// <summary>
			/// Output3Pin and Output3Port together locate motor 2's enable line. Changing the
			/// ElementName on only one of them would split the pair across two different output
			/// slots.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Pin")]
			public int Motor2EnablePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2EnablePin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2EnablePin = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Port")]
			public int Motor2EnablePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2EnablePort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2EnablePort = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output3Neg")]
			public int Motor2EnableInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2EnableInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2EnableInverted = value; }
			}

			/// <summary>
			/// Motor 2's high limit is at Input6 = 3*2. If the element is absent from the file, the
			/// serializer never calls this setter, and the field keeps the value it held when the
			/// object was constructed.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Active")]
			public int Motor2HighEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HighEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HighEnabled = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Pin")]
			public int Motor2HighPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HighPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HighPin = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Port")]
			public int Motor2HighPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HighPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HighPort = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input6Neg")]
			public int Motor2HighInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HighInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HighInverted = value; }
			}

			/// <summary>
			/// Motor 2's low limit is at Input7 = 3*2+1, one slot after its high limit.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Active")]
			public int Motor2LowEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2LowEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2LowEnabled = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Pin")]
			public int Motor2LowPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2LowPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2LowPin = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Port")]
			public int Motor2LowPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2LowPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2LowPort = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input7Neg")]
			public int Motor2LowInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2LowInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2LowInverted = value; }
			}

			/// <summary>
			/// Motor 2's home is at Input8 = 3*2+2, the last of its three input slots. The next
			/// slot, Input9, begins motor 3.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Active")]
			public int Motor2HomeEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HomeEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HomeEnabled = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Pin")]
			public int Motor2HomePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HomePin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HomePin = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Port")]
			public int Motor2HomePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HomePort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HomePort = value; }
			}

			/// <summary>
			/// Input8Neg is the inversion flag for motor 2's home input. It is stored as a raw int
			/// like every other Neg value here.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input8Neg")]
			public int Motor2HomeInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor2HomeInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor2HomeInverted = value; }
			}

			/// <summary>
			/// Returns the constant 3. Like Motor2ID, XmlIgnore excludes it from the XML, so it is
			/// neither written nor read.
			/// </summary>
			[System.Xml.Serialization.XmlIgnoreAttribute()]
			public int Motor3ID { 
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get 
				{
					return 0x3;
				}
			}
			
			/// <summary>
			/// Motor 3 repeats motor 2's layout with every slot shifted. First comes Motor3Active,
			/// then the direction and step elements under their property names, then the Output4
			/// and Input9 groups.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Motor3Active")]
			public int Motor3IsEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3IsEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3IsEnabled = value; }
			}

			/// <summary>
			/// The element name is Motor3DirNeg because no attribute overrides it. The same applies
			/// to the five direction and step properties that follow.
			/// </summary>
			public int Motor3DirNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3DirNeg; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3DirNeg = value; }
			}

			public int Motor3DirPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3DirPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3DirPort = value; }
			}

			public int Motor3DirPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3DirPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3DirPin = value; }
			}

			public int Motor3StepNeg {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3StepNeg; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3StepNeg = value; }
			}

			public int Motor3StepPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3StepPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3StepPort = value; }
			}

			public int Motor3StepPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3StepPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3StepPin = value; }
			}

			/// <summary>
			/// Output4 = 3+1, following the Output(n+1) rule for enable outputs.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Active")]
			public int Motor3EnableEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3EnableEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3EnableEnabled = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Pin")]
			public int Motor3EnablePin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3EnablePin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3EnablePin = value; }
			}

			/// <summary>
			/// Output4Port pairs with Output4Pin above. Both must share the same slot number for
			/// the enable line to be described consistently.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Port")]
			public int Motor3EnablePort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3EnablePort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3EnablePort = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Output4Neg")]
			public int Motor3EnableInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3EnableInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3EnableInverted = value; }
			}

			/// <summary>
			/// Motor 3's high limit is at Input9 = 3*3. Unlike the motor 2 slots, this follows
			/// straight after motor 2's home slot, Input8.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Active")]
			public int Motor3HighEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3HighEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3HighEnabled = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Pin")]
			public int Motor3HighPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3HighPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3HighPin = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Port")]
			public int Motor3HighPort {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3HighPort; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3HighPort = value; }
			}

			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input9Neg")]
			public int Motor3HighInverted {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3HighInverted; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3HighInverted = value; }
			}

			/// <summary>
			/// Motor 3's low limit is at Input10 = 3*3+1. The slot number reaches two digits here,
			/// and the element name is Input10Active with no padding.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input10Active")]
			public int Motor3LowEnabled {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3LowEnabled; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3LowEnabled = value; }
			}

			/// <summary>
			/// Input10Pin belongs to the same input slot as Motor3LowEnabled above. Keeping the
			/// slot number identical across a group's elements is what ties them to one input.
			/// </summary>
			[System.Xml.Serialization.XmlElementAttribute(ElementName = "Input10Pin")]
			public int Motor3LowPin {
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get { return motor3LowPin; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				set { motor3LowPin = value; }
			}
		}
	}
}
