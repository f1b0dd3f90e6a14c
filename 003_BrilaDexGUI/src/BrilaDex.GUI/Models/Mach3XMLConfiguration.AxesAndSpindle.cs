/*
 * Maps motor, axis and spindle settings of the Mach3 preferences record onto XML elements for
 * XmlSerializer, and adds read-only figures derived from them. Stored properties are plain get/set
 * wrappers around backing fields, keyed by element names such as Steps3 or M4Max. The XmlIgnore
 * properties are computed on each read from the stored values and are never written back to the
 * XML. The A, B and C axis groups repeat the same layout, so a change to one group's derivation
 * usually has to be repeated in the other two.
 */
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
	public partial class Mach3XMLConfiguration
	{
		public partial class PreferencesAttribute
		{
			/// <summary>
			/// XmlSerializer needs both the getter and setter here to read and write Steps3. If the
			/// element is absent, the value stays at its default of 0.
			/// </summary>
			[XmlElement(ElementName = "Steps3")]
			public double AxisASteps
			{
				get
				{
					return this.axisASteps;
				}
				set
				{
					this.axisASteps = value;
				}
			}

			/// <summary>
			/// M3Max and M3Min are kept exactly as read. Nothing here checks that the low limit is
			/// below the high limit.
			/// </summary>
			[XmlElement(ElementName = "M3Max")]
			public double AxisALimitHigh
			{
				get
				{
					return this.axisALimitHigh;
				}
				set
				{
					this.axisALimitHigh = value;
				}
			}

			[XmlElement(ElementName = "M3Min")]
			public double AxisALimitLow
			{
				get
				{
					return this.axisALimitLow;
				}
				set
				{
					this.axisALimitLow = value;
				}
			}

			/// <summary>
			/// RefSpeed3 is stored as an int, so fractional values in the XML will not deserialize
			/// into this property.
			/// </summary>
			[XmlElement(ElementName = "RefSpeed3")]
			public int AxisAHomeSpeedPercent
			{
				get
				{
					return this.axisAHomeSpeedPercent;
				}
				set
				{
					this.axisAHomeSpeedPercent = value;
				}
			}

			/// <summary>
			/// This value is kept in the raw form of M3RefHome; AxisAHomeOffset below divides it by
			/// AxisASteps.
			/// </summary>
			[XmlElement(ElementName = "M3RefHome")]
			public double AxisAHomeOffsetInSteps
			{
				get
				{
					return this.axisAHomeOffsetInSteps;
				}
				set
				{
					this.axisAHomeOffsetInSteps = value;
				}
			}

			/// <summary>
			/// Divides the stored home offset by the steps figure, so 400 with 200 steps gives 2.0.
			/// It has no setter, so changing the offset means writing AxisAHomeOffsetInSteps.
			/// </summary>
			[XmlIgnore]
			public double AxisAHomeOffset
			{
				get
				{
					// Without this guard a Steps3 of 0, including a missing element, would give
					// infinity or NaN instead of 0.
					if (this.AxisASteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisAHomeOffsetInSteps / this.AxisASteps;
				}
			}

			/// <summary>
			/// M3Neg is passed through as an int with no mapping to a bool.
			/// </summary>
			[XmlElement(ElementName = "M3Neg")]
			public int AxisAHomeNeg
			{
				get
				{
					return this.axisAHomeNeg;
				}
				set
				{
					this.axisAHomeNeg = value;
				}
			}

			/// <summary>
			/// A constant that matches the 4 suffix of the B axis element names (Vel4, Steps4,
			/// M4Max). It is not serialized.
			/// </summary>
			[XmlIgnore]
			public int AxisBID
			{
				get
				{
					return 4;
				}
			}

			[XmlElement(ElementName = "Vel4")]
			public double AxisBVel
			{
				get
				{
					return this.axisBVel;
				}
				set
				{
					this.axisBVel = value;
				}
			}

			/// <summary>
			/// The stored Vel4 value multiplied by 60, so 2.5 reads as 150. Nothing is cached, and
			/// a change to AxisBVel shows up here at once.
			/// </summary>
			[XmlIgnore]
			public double AxisBVelMmMin
			{
				get
				{
					return this.AxisBVel * 60.0;
				}
			}

			[XmlElement(ElementName = "Acc4")]
			public double AxisBAccel
			{
				get
				{
					return this.axisBAccel;
				}
				set
				{
					this.axisBAccel = value;
				}
			}

			[XmlElement(ElementName = "Steps4")]
			public double AxisBSteps
			{
				get
				{
					return this.axisBSteps;
				}
				set
				{
					this.axisBSteps = value;
				}
			}

			[XmlElement(ElementName = "M4Max")]
			public double AxisBLimitHigh
			{
				get
				{
					return this.axisBLimitHigh;
				}
				set
				{
					this.axisBLimitHigh = value;
				}
			}

			[XmlElement(ElementName = "M4Min")]
			public double AxisBLimitLow
			{
				get
				{
					return this.axisBLimitLow;
				}
				set
				{
					this.axisBLimitLow = value;
				}
			}

			/// <summary>
			/// The B axis group uses the same layout as axis A; only the element name suffixes
			/// differ.
			/// </summary>
			[XmlElement(ElementName = "RefSpeed4")]
			public int AxisBHomeSpeedPercent
			{
				get
				{
					return this.axisBHomeSpeedPercent;
				}
				set
				{
					this.axisBHomeSpeedPercent = value;
				}
			}

			[XmlElement(ElementName = "M4RefHome")]
			public double AxisBHomeOffsetInSteps
			{
				get
				{
					return this.axisBHomeOffsetInSteps;
				}
				set
				{
					this.axisBHomeOffsetInSteps = value;
				}
			}

			/// <summary>
			/// Guarded like the A axis: Steps4 of 0 yields 0 rather than a division by zero.
			/// </summary>
			[XmlIgnore]
			public double AxisBHomeOffset
			{
				get
				{
					if (this.AxisBSteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisBHomeOffsetInSteps / this.AxisBSteps;
				}
			}

			[XmlElement(ElementName = "M4Neg")]
			public int AxisBHomeNeg
			{
				get
				{
					return this.axisBHomeNeg;
				}
				set
				{
					this.axisBHomeNeg = value;
				}
			}

			/// <summary>
			/// A constant that matches the 5 suffix used by the C axis elements.
			/// </summary>
			[XmlIgnore]
			public int AxisCID
			{
				get
				{
					return 5;
				}
			}

			/// <summary>
			/// Vel5 is read and written as is; AxisCVelMmMin derives its value from it.
			/// </summary>
			[XmlElement(ElementName = "Vel5")]
			public double AxisCVel
			{
				get
				{
					return this.axisCVel;
				}
				set
				{
					this.axisCVel = value;
				}
			}

			/// <summary>
			/// Uses the same factor of 60 as the B axis, so 10 reads as 600.
			/// </summary>
			[XmlIgnore]
			public double AxisCVelMmMin
			{
				get
				{
					return this.AxisCVel * 60.0;
				}
			}

			[XmlElement(ElementName = "Acc5")]
			public double AxisCAccel
			{
				get
				{
					return this.axisCAccel;
				}
				set
				{
					this.axisCAccel = value;
				}
			}

			[XmlElement(ElementName = "Steps5")]
			public double AxisCSteps
			{
				get
				{
					return this.axisCSteps;
				}
				set
				{
					this.axisCSteps = value;
				}
			}

			[XmlElement(ElementName = "M5Max")]
			public double AxisCLimitHigh
			{
				get
				{
					return this.axisCLimitHigh;
				}
				set
				{
					this.axisCLimitHigh = value;
				}
			}

			[XmlElement(ElementName = "M5Min")]
			public double AxisCLimitLow
			{
				get
				{
					return this.axisCLimitLow;
				}
				set
				{
					this.axisCLimitLow = value;
				}
			}

			[XmlElement(ElementName = "RefSpeed5")]
			public int AxisCHomeSpeedPercent
			{
				get
				{
					return this.axisCHomeSpeedPercent;
				}
				set
				{
					this.axisCHomeSpeedPercent = value;
				}
			}

			[XmlElement(ElementName = "M5RefHome")]
			public double AxisCHomeOffsetInSteps
			{
				get
				{
					return this.axisCHomeOffsetInSteps;
				}
				set
				{
					this.axisCHomeOffsetInSteps = value;
				}
			}

			[XmlIgnore]
			public double AxisCHomeOffset
			{
				get
				{
					if (this.AxisCSteps == 0.0)
					{
						return 0.0;
					}
					return this.AxisCHomeOffsetInSteps / this.AxisCSteps;
				}
			}

			[XmlElement(ElementName = "M5Neg")]
			public int AxisCHomeNeg
			{
				get
				{
					return this.axisCHomeNeg;
				}
				set
				{
					this.axisCHomeNeg = value;
				}
			}

			/// <summary>
			/// A constant that matches the 6 in the Motor6 element names and in Vel6, Acc6 and
			/// Steps6.
			/// </summary>
			[XmlIgnore]
			public int AxisSpindleID
			{
				get
				{
					return 6;
				}
			}

			/// <summary>
			/// The spindle motor's active flag, direction and step settings are int fields copied
			/// straight from the Motor6 elements.
			/// </summary>
			[XmlElement(ElementName = "Motor6Active")]
			public int SpindleMotorActive
			{
				get
				{
					return this.spindleMotorActive;
				}
				set
				{
					this.spindleMotorActive = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirNeg")]
			public int SpindleDirNeg
			{
				get
				{
					return this.spindleDirNeg;
				}
				set
				{
					this.spindleDirNeg = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirPort")]
			public int SpindleDirPort
			{
				get
				{
					return this.spindleDirPort;
				}
				set
				{
					this.spindleDirPort = value;
				}
			}

			[XmlElement(ElementName = "Motor6DirPin")]
			public int SpindleDirPin
			{
				get
				{
					return this.spindleDirPin;
				}
				set
				{
					this.spindleDirPin = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepNeg")]
			public int SpindleStepNeg
			{
				get
				{
					return this.spindleStepNeg;
				}
				set
				{
					this.spindleStepNeg = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepPort")]
			public int SpindleStepPort
			{
				get
				{
					return this.spindleStepPort;
				}
				set
				{
					this.spindleStepPort = value;
				}
			}

			[XmlElement(ElementName = "Motor6StepPin")]
			public int SpindleStepPin
			{
				get
				{
					return this.spindleStepPin;
				}
				set
				{
					this.spindleStepPin = value;
				}
			}

			/// <summary>
			/// These three values reuse the Vel, Acc and Steps element scheme of the axes with
			/// suffix 6. No derived per-minute or offset figure is computed for them here.
			/// </summary>
			[XmlElement(ElementName = "Vel6")]
			public double SpindleStepDirVel
			{
				get
				{
					return this.spindleStepDirVel;
				}
				set
				{
					this.spindleStepDirVel = value;
				}
			}

			[XmlElement(ElementName = "Acc6")]
			public double SpindleStepDirAccel
			{
				get
				{
					return this.spindleStepDirAccel;
				}
				set
				{
					this.spindleStepDirAccel = value;
				}
			}

			/// <summary>
			/// Holds the raw Steps6 value.
			/// </summary>
			[XmlElement(ElementName = "Steps6")]
			public double SpindleStepDirStepsCnt
			{
				get
				{
					return this.spindleStepDirStepsCnt;
				}
				set
				{
					this.spindleStepDirStepsCnt = value;
				}
			}

			/// <summary>
			/// NoSpindle and PWM are ints kept exactly as the XML holds them.
			/// </summary>
			[XmlElement(ElementName = "NoSpindle")]
			public int IsSpindleRelayDisabled
			{
				get
				{
					return this.isSpindleRelayDisabled;
				}
				set
				{
					this.isSpindleRelayDisabled = value;
				}
			}

			[XmlElement(ElementName = "PWM")]
			public int IsPWMControl
			{
				get
				{
					return this.isPWMControl;
				}
				set
				{
					this.isPWMControl = value;
				}
			}

			/// <summary>
			/// SpinDelayCW and SpinDownCW are stored as doubles with no range check.
			/// </summary>
			[XmlElement(ElementName = "SpinDelayCW")]
			public double SpindleUpDelay
			{
				get
				{
					return this.spindleUpDelay;
				}
				set
				{
					this.spindleUpDelay = value;
				}
			}

			[XmlElement(ElementName = "SpinDownCW")]
			public double SpindleDownDelay
			{
				get
				{
					return this.spindleDownDelay;
				}
				set
				{
					this.spindleDownDelay = value;
				}
			}

			/// <summary>
			/// The raw SpinCW output number. The three properties that follow subtract 6 from it
			/// before they look up port, pin or inversion.
			/// </summary>
			[XmlElement(ElementName = "SpinCW")]
			public int SpindleCWOutput
			{
				get
				{
					return this.spindleCWOutput;
				}
				set
				{
					this.spindleCWOutput = value;
				}
			}

			/// <summary>
			/// Shifts the output number down by 6, so a stored 7 asks GetOutputPort for index 1.
			/// Changing this offset means changing it in SpindleCWPin and SpindleCWInverted too.
			/// </summary>
			[XmlIgnore]
			public int SpindleCWPort
			{
				get
				{
					return this.GetOutputPort(this.SpindleCWOutput - 6);
				}
			}

			/// <summary>
			/// Uses the same minus 6 index as SpindleCWPort, which keeps port and pin pointing at
			/// the same output.
			/// </summary>
			[XmlIgnore]
			public int SpindleCWPin
			{
				get
				{
					return this.GetOutputPin(this.SpindleCWOutput - 6);
				}
			}

			/// <summary>
			/// Uses the same shifted index; the result comes back as an int from GetOutputInverted.
			/// </summary>
			[XmlIgnore]
			public int SpindleCWInverted
			{
				get
				{
					return this.GetOutputInverted(this.SpindleCWOutput - 6);
				}
			}

			/// <summary>
			/// SpinCCW is stored as is. No shifted port, pin or inversion lookup is derived from it
			/// here.
			/// </summary>
			[XmlElement(ElementName = "SpinCCW")]
			public int SpindleCCWOutput
			{
				get
				{
					return this.spindleCCWOutput;
				}
				set
				{
					this.spindleCCWOutput = value;
				}
			}
		}
	}
}
