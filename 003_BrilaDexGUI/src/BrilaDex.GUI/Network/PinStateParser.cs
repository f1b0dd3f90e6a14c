/*
 * Decodes a packed binary pin-state reply into input, output and per-motor signal states.
 * GetPinState runs ParseData first, which fills the shared count fields and pinWords from the byte
 * array. The three Get*States methods then read single bits from pinWords through the two
 * IsPinActive overloads. Peripheral words come first, followed by the motor words. A short or
 * inconsistent buffer leaves every count at zero, so all pins read as inactive instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Network
{
	public class PinStateParser
	{
		/// <summary>
		/// Caches every value of the peripheral and motor-peripheral enums as arrays.
		/// </summary>
		public PinStateParser()
		{
			MotorPeriphType[] array = HelperMethods.GetAllValuesOfEnum<MotorPeriphType>().ToArray<MotorPeriphType>();
			this.periphTypes = HelperMethods.GetAllValuesOfEnum<PeriphType>().ToArray<PeriphType>();
			this.motorPeriphTypes = array;
		}

		/// <summary>
		/// The result depends on fields that ParseData overwrites, so calls on one instance must
		/// not overlap.
		/// </summary>
		public PinStates GetPinState(byte[] data, List<MotorMappingData> motorData)
		{
			this.ParseData(data);
			return new PinStates(this.GetInputStates(), this.GetOutputStates(), this.GetMotorStates(motorData));
		}

		private void ParseData(byte[] data)
		{
			// Resetting first keeps counts or words from an earlier reply out of a rejected one.
			this.Reset();
			int length = data.Length;
			if (length < 4)
			{
				return;
			}
			uint wordCount = (uint)data[0];
			// The first byte counts the 32-bit payload words, so with header size H a value of 3
			// requires exactly 12 + H bytes.
			if ((long)(wordCount * 4u) != length - PMConstants.CMDHeaderSize)
			{
				return;
			}
			this.motorCount = (uint)data[1];
			this.motorPeriphCount = (uint)data[2];
			this.periphCount = (uint)data[3];
			this.CalculateWordCounts();
			// Example: 40 peripherals give 2 words, and 4 motors with 6 bits each give 24 bits,
			// which is 1 word. That makes totalWords 4, and the loop reads 3 words at offsets 4, 8
			// and 12, so the last element stays zero.
			uint totalWords = this.motorWordCount + this.periphWordCount + 1u;
			if ((long)(totalWords * 4u) > length || wordCount < totalWords - 1u)
			{
				this.Reset();
				return;
			}
			this.pinWords = new uint[(int)totalWords];
			for (int i = 0; i < (long)(totalWords - 1u); i++)
			{
				// Word i is read at byte offset (i + 1) * 4, which skips the 4 count bytes.
				this.pinWords[i] = PinStateParser.ReadUInt32(data, (i + 1) * 4);
			}
		}

		private bool IsPinActive(PeriphType periph)
		{
			// The enum value is the bit position, so value 35 maps to word 1, bit 3.
			uint bitIndex = (uint)periph;
			uint wordIndex = bitIndex / 32u;
			byte bit = (byte)(bitIndex % 32u);
			// Bits at or beyond periphCount are padding in the last word and are reported
			// inactive.
			if (wordIndex >= this.periphWordCount || bitIndex >= this.periphCount)
			{
				return false;
			}
			return ((long)(ulong)this.pinWords[(int)wordIndex] & 1L << bit) != 0L;
		}

		private bool IsPinActive(uint motorId, MotorPeriphType periph)
		{
			if (motorId >= this.motorCount || (uint)periph >= this.motorPeriphCount)
			{
				return false;
			}
			// Motor bits are packed back to back without per-motor padding, so motor 2, peripheral
			// 1 with 6 bits per motor gives bit 13. A single motor's bits may span two words.
			uint bitIndex = (uint)periph + this.motorPeriphCount * motorId;
			uint wordIndex = bitIndex / 32u;
			byte bit = (byte)(bitIndex % 32u);
			if (wordIndex >= this.motorWordCount)
			{
				return false;
			}
			// Motor words start right after the peripheral words, hence the periphWordCount
			// offset.
			return ((long)(ulong)this.pinWords[(int)(wordIndex + this.periphWordCount)] & 1L << bit) != 0L;
		}

		private void Reset()
		{
			this.periphWordCount = 0u;
			this.motorCount = 0u;
			this.motorWordCount = 0u;
			this.pinWords = null;
			this.motorPeriphCount = 0u;
			this.periphCount = 0u;
		}

		private void CalculateWordCounts()
		{
			this.periphWordCount = (this.periphCount + 31u) / 32u;
			this.motorWordCount = (this.motorCount * this.motorPeriphCount + 31u) / 32u;
		}

		private ObservableCollection<InputSignalState> GetInputStates()
		{
			ObservableCollection<InputSignalState> collection = new ObservableCollection<InputSignalState>();
			byte group = 0;
			int index = 0;
			int count = PMConstants.InputsToPeriphType.Count;
			// Half the entries rounded up form one group, so 7 entries give a size of 4: group 1
			// holds four and group 2 holds three, in dictionary enumeration order.
			int groupSize = ((count % 2 > 0) ? (count / 2 + 1) : (count / 2));
			using (Dictionary<Inputs, PeriphType>.Enumerator enumerator = PMConstants.InputsToPeriphType.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Inputs, PeriphType> keyValuePair = enumerator.Current;
					if (index % groupSize == 0)
					{
						group++;
					}
					collection.Add(new InputSignalState(keyValuePair.Key, this.IsPinActive(keyValuePair.Value), group));
					index++;
				}
			}
			return collection;
		}

		private ObservableCollection<OutputSignalState> GetOutputStates()
		{
			ObservableCollection<OutputSignalState> collection = new ObservableCollection<OutputSignalState>();
			byte group = 0;
			int index = 0;
			int count = PMConstants.OutputsToPeriphType.Count;
			int groupSize = ((count % 2 > 0) ? (count / 2 + 1) : (count / 2));
			using (Dictionary<Outputs, PeriphType>.Enumerator enumerator = PMConstants.OutputsToPeriphType.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<Outputs, PeriphType> keyValuePair = enumerator.Current;
					if (index % groupSize == 0)
					{
						group++;
					}
					collection.Add(new OutputSignalState(keyValuePair.Key, this.IsPinActive(keyValuePair.Value), group));
					index++;
				}
			}
			return collection;
		}

		private List<MotorState> GetMotorStates(List<MotorMappingData> motorData)
		{
			List<MotorState> list = new List<MotorState>();
			using (List<MotorMappingData>.Enumerator enumerator = motorData.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MotorMappingData motorMappingData = enumerator.Current;
					// Each motor in motorData is looked up by its MotorID. IDs the reply does not
					// cover come back as all-false.
					bool motorIsHomed = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorInputsToPeriphType[MotorInputs.Home]);
					bool limitLow = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorInputsToPeriphType[MotorInputs.LimitLow]);
					bool limitHigh = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorInputsToPeriphType[MotorInputs.LimitHigh]);
					bool stepActive = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorOutputsToPeriphType[MotorOutputs.Step]);
					bool dirActive = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorOutputsToPeriphType[MotorOutputs.Dir]);
					bool enableActive = this.IsPinActive((uint)motorMappingData.MotorID, PMConstants.MotorOutputsToPeriphType[MotorOutputs.Enable]);
					list.Add(new MotorState(motorMappingData.MotorID, motorMappingData.MotorName, motorMappingData.MappedAxisID, motorMappingData.MappedAxisName, motorIsHomed, limitLow, limitHigh, stepActive, dirActive, enableActive));
				}
			}
			return list;
		}

		internal static uint ReadUInt32(object data, int offset)
		{
			// BitConverter uses the machine's byte order.
			return BitConverter.ToUInt32((byte[])data, offset);
		}

		private uint[] pinWords;

		private uint periphWordCount;

		private uint periphCount;

		private uint motorCount;

		private uint motorPeriphCount;

		private uint motorWordCount;

		private PeriphType[] periphTypes;

		private MotorPeriphType[] motorPeriphTypes;
	}
}
