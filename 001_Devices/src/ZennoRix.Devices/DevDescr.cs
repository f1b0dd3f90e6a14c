/*
 * Describes one device: its type, connection media, firmware version, serial and bootloader flag.
 * A descriptor is built from separate values, copied from another one, or parsed from an
 * identification string in one of three comma or bracket layouts. GetDeviceType turns a name into
 * a DevTypes value by substring search, and GetDevFamily groups those types into families.
 * FullDescription turns the fields back into a "PLCM, name, media, version, serial" line, which
 * ToString shortens. Equality and hashing use type, media and serial, and the serial's top byte is
 * ignored when either side's top byte is zero.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZennoRix
{
	namespace Devices
	{
		/// <summary>
		/// Instances are ordered through IComparable by type, then media, then numeric serial.
		/// </summary>
		public class DevDescr : IComparable
		{
			#region Private fields ...
			private DevTypes         meType;
			protected DevMediaType   meMedia;
			/// <summary>
			/// Stays 0 when the serial is known only as text: FTDI media, the PLCMLPT and PLCM4x
			/// comma layout, or the string-serial constructor.
			/// </summary>
			private UInt32           miSerial;
			private String           msSerial;
			private Tools.FlashVer   moVer;
			protected Boolean        mBootloader;
			/// <summary>
			/// Holds the parsed input for string-built descriptors, FullDescription for the
			/// string-serial constructor, and "" for the numeric-serial one.
			/// </summary>
			private string           msOriginalString;
            #endregion // Private fields ...

            #region Public members ...
			public DevTypes Type
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return meType; }
			}

			public DevMediaType MediaType
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return meMedia; }
			}

            public UInt32 Serial
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return miSerial; }
			}

			public String SerialStr
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return msSerial; }
			}

			public UInt32 VerInt
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return moVer.VerInt; }
			}

			public String VerStr
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return moVer.VerStr; }
			}

			/// <summary>
			/// The setter here discards the value, and the getter returns the stored flag; because
			/// the property is virtual, a derived class can replace both.
			/// </summary>
			public virtual Boolean BLMode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return mBootloader; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { }
			}

			public String OriginalString
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return msOriginalString; }
			}

			public DevFamily Family
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return GetDevFamily(meType); }
			}

            #endregion // Public members ...

            #region Private methods ...

            /// <summary>
            /// PLX1, Unknown and any other type without a case fall to DevFamily.Unknown.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private DevFamily GetDevFamily(DevTypes dev_type)
			{
				switch(dev_type)
				{                    
					case DevTypes.Pendant:    return DevFamily.Pendant;
                    case DevTypes.TH1:
                    case DevTypes.THC_THC1:
                    case DevTypes.THC_THC2:
                    case DevTypes.THC_THC3:   return DevFamily.THC;
                    case DevTypes.GC1:        return DevFamily.Gordeo;
					case DevTypes.PLD880_G2:
					case DevTypes.PLDS880:
					case DevTypes.PLD545_G4:
					case DevTypes.PLD8220_G3:
                    case DevTypes.PLS15220:
					case DevTypes.PLDS880_L4:
					case DevTypes.PLD1090S:
					case DevTypes.PLDB2080:
					case DevTypes.PLDB2080S:  return DevFamily.PLD;
					case DevTypes.PLCS_L:     return DevFamily.PLCS;
					case DevTypes.PLCM4x:
					case DevTypes.PLCMLPT:
					case DevTypes.PLCMLPT2:
					case DevTypes.PLCME1:
					case DevTypes.PLCME1b:
					case DevTypes.PLCME3:
					case DevTypes.PLC230:
					case DevTypes.PLCME4:
					case DevTypes.PLCME5:
					case DevTypes.PX1:
					case DevTypes.PX2:
                    case DevTypes.PLCME7:
						               return DevFamily.PLCM;
					case DevTypes.PLC002:  return DevFamily.PLC002;
					case DevTypes.PLC001:  return DevFamily.PLC001;
					default:               return DevFamily.Unknown;
				}
			}
			
			#endregion // Private methods ...

			#region Constructors ...
			
            [MethodImpl(MethodImplOptions.NoInlining)]
			public DevDescr(DevDescr aSrc)
			{
				this.meMedia     = aSrc.meMedia;
				this.meType      = aSrc.meType;
				// Builds a new FlashVer from the source's integer version, so the copy does not
				// share the source's version object.
				this.moVer       = new Tools.FlashVer(aSrc.moVer.VerInt);
				this.miSerial    = aSrc.miSerial;
				this.msSerial    = aSrc.msSerial;
				this.mBootloader = aSrc.mBootloader;
				this.msOriginalString = aSrc.msOriginalString;
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DevDescr(DevTypes a_type, DevMediaType a_media, Tools.FlashVer a_version, UInt32 a_serial, Boolean a_bootloader)
			{
                this.meType = a_type;
				this.meMedia = a_media;
				this.miSerial = a_serial;
				// Lower-case hex padded to at least six digits: 0x1A2B gives "001a2b", while
				// 0x12345678 gives all eight digits "12345678".
				this.msSerial = String.Format("{0:x6}", a_serial);
				this.moVer = a_version;
				this.mBootloader = a_bootloader;
				msOriginalString = "";
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DevDescr(DevTypes a_type, DevMediaType a_media, Tools.FlashVer a_version, String a_serial, Boolean a_bootloader)
			{
				meType = a_type;
				meMedia = a_media;
				miSerial = 0;
				moVer = a_version;
				msSerial = a_serial;
				mBootloader = a_bootloader;
				// FullDescription reads meType, meMedia, moVer and msSerial, so this assignment
				// must stay after all of them.
				msOriginalString = FullDescription;
			}

            /// <summary>
            /// Picks the layout from the text: a "PLCM" prefix, then a comma after position 0,
            /// otherwise the legacy form. Any exception, such as null input, too few fields or a
            /// serial that is not hex, turns the type into Unknown; fields assigned before the
            /// failure keep their values and the rest stay at defaults.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DevDescr(String aIdString)
			{
				try
				{
					msOriginalString = aIdString;
					meMedia = DevMediaType.Unknown;
					// PLCM lines also contain commas, so this test must come before the comma
					// test.
					if( aIdString.StartsWith("PLCM") )
					{
						ParsePLCMDescription(aIdString);
					}
					else if( aIdString.IndexOf(',') > 0 )
					{
						ParseNewDescription(aIdString);
					}
					else
					{
						ParseLegacyDescription(aIdString);
					}
				}
				catch
				{
					meType = DevTypes.Unknown;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ParseLegacyDescription(String o)
			{
				Int32 aPos1, aPos2;
				miSerial = 0;
				meType = GetDeviceType(o);
                moVer = Tools.FlashVer.Find(o);
				// Any "BL" anywhere in the line sets bootloader mode.
				mBootloader = o.IndexOf("BL") >= 0;
				// The serial is the hex text between the first '(' and the first ')', e.g.
				// "(1A2B3C)" gives "1A2B3C" and 0x1A2B3C; a ')' before the '(' gives a negative
				// length, so Substring throws and the constructor marks the type Unknown.
				if( (aPos1 = o.IndexOf('(')) >= 0 && (aPos2 = o.IndexOf(')')) >= 0 )
				{
					msSerial = o.Substring(aPos1 + 1, aPos2 - aPos1 -1);
					miSerial = Convert.ToUInt32(msSerial, 16);
				}
				else msSerial = "00000";
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ParseNewDescription(String o)
			{
				// Fields are name (with optional BL), serial, version, and a fourth serial field
				// used by PLCMLPT and PLCM4x; missing fields throw IndexOutOfRangeException, which
				// the constructor catches.
				String[] aStr = o.Split(new Char[]{','});
				mBootloader = aStr[0].IndexOf("BL") >= 0;
				meType = GetDeviceType(aStr[0]);
                moVer = Tools.FlashVer.Find(aStr[2]);
				// For these two types the serial comes from the fourth field and is kept as text
				// only, so it is never parsed as hex.
				msSerial = (meType == DevTypes.PLCMLPT || meType == DevTypes.PLCM4x) ? aStr[3].Trim() : aStr[1].Trim();
				miSerial = (meType == DevTypes.PLCMLPT || meType == DevTypes.PLCM4x) ? 0 : Convert.ToUInt32(msSerial, 16);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ParsePLCMDescription(String o)
			{
				// Expects "PLCM, name, media, version, serial", the same shape FullDescription
				// builds; no bootloader marker is read here, so mBootloader keeps its default
				// false.
				String[] aStr = o.Split(new Char[]{','});
				meType = GetDeviceType(aStr[1]);
				meMedia = GetMediaType(aStr[2]);
				moVer = Tools.FlashVer.Find(aStr[3]);
				msSerial = aStr[4].Trim();
                // FTDI serials are kept only as text; every other media must carry a hex serial,
                // or Convert throws.
                miSerial = (meMedia == DevMediaType.FTDI ? 0 : Convert.ToUInt32(msSerial, 16));
            }

			/// <summary>
			/// Case-sensitive substring tests in a fixed order, where the first hit wins. Longer
			/// names must stay ahead of names they contain: "PLCMLPT2" before "PLCMLPT", "PLCME1b"
			/// before "PLCME1", "PLDS880_L4" before "PLDS880", "PLDB2080S" before "PLDB2080", and
			/// "PLCS" and "PLC00x" before the bare "PLC" catch-all, which yields PLCM4x. "THC1"
			/// matches only at the start of the trimmed text.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private DevTypes GetDeviceType(String o)
			{
				int pos;
                if ((pos = o.IndexOf("PLCMLPT2")) >= 0)
					return DevTypes.PLCMLPT2;
				else if( (pos = o.IndexOf("PLCMLPT")) >= 0 )
					return DevTypes.PLCMLPT;
				else if( (pos = o.IndexOf("PLCME1b")) >= 0 )
					return DevTypes.PLCME1b;
				else if( (pos = o.IndexOf("PLCME1")) >= 0 )
					return DevTypes.PLCME1;
				else if( (pos = o.IndexOf("PLCME1a")) >= 0 )
					return DevTypes.PLCME1;
				else if( (pos = o.IndexOf("PLCME3")) >= 0 )
					return DevTypes.PLCME3;
				else if( (pos = o.IndexOf("PLCME4")) >= 0 )
					return DevTypes.PLCME4;
				else if( (pos = o.IndexOf("PLCME5")) >= 0 )
					return DevTypes.PLCME5;
				else if( (pos = o.IndexOf("PL230")) >= 0 )
					return DevTypes.PLC230;
				else if( (pos = o.IndexOf("PENDANT")) >= 0 )
					return DevTypes.Pendant;
				else if( (pos = o.IndexOf("TH_1")) >= 0 )
					return DevTypes.TH1;
				else if( (pos = o.IndexOf("TH1")) >= 0 )
					return DevTypes.TH1;
				else if( (pos = o.IndexOf("THC_THC1")) >= 0 )
					return DevTypes.THC_THC1;
				else if( (pos = o.Trim().IndexOf("THC_1")) >= 0 )
					return DevTypes.THC_THC1;
				else if( o.Trim().StartsWith("THC1") )
					return DevTypes.THC_THC1;
				else if( (pos = o.IndexOf("THC_THC2")) >= 0 )
					return DevTypes.THC_THC2;
				else if( (pos = o.IndexOf("THC_THC3")) >= 0 )
					return DevTypes.THC_THC3;
				else if( (pos = o.IndexOf("GC1")) >= 0 )
					return DevTypes.GC1;
				else if( (pos = o.IndexOf("PLX1")) >= 0 )
					return DevTypes.PLX1;
				else if( (pos = o.IndexOf("PLD880")) >= 0 )
					return DevTypes.PLD880_G2;
				else if( (pos = o.IndexOf("PLDS880_L4")) >= 0 )
					return DevTypes.PLDS880_L4;
				else if( (pos = o.IndexOf("PLD8220_G3")) >= 0 )
					return DevTypes.PLD8220_G3;
				else if( (pos = o.IndexOf("PLD545")) >= 0 )
					return DevTypes.PLD545_G4;
				else if( (pos = o.IndexOf("PLS15220")) >= 0 )
					return DevTypes.PLS15220;
				else if( (pos = o.IndexOf("PLCS")) >= 0 )
					return DevTypes.PLCS_L;
				else if( (pos = o.IndexOf("PLC002")) >= 0 )
					return DevTypes.PLC002;
				else if( (pos = o.IndexOf("PLC001")) >= 0 )
					return DevTypes.PLC001;
                else if ((pos = o.IndexOf("PLDS880")) >= 0 )
                    return DevTypes.PLDS880;
				else if( (pos = o.IndexOf("PLA") ) >= 0 )
					return DevTypes.PX1;
				else if( (pos = o.IndexOf("PLD1090S")) >= 0 )
					return DevTypes.PLD1090S;
				else if( (pos = o.IndexOf("PLDB2080S")) >= 0 )
					return DevTypes.PLDB2080S;
				else if( (pos = o.IndexOf("PLDB2080")) >= 0 )
					return DevTypes.PLDB2080;
				else if( (pos = o.IndexOf("PLB")) >= 0 )
					return DevTypes.PX2;
                else if ((pos = o.IndexOf("PLCME7")) >= 0)
                    return DevTypes.PLCME7;
				else if( (pos = o.IndexOf("PLC")) >= 0 )
					return DevTypes.PLCM4x;
				else
					return DevTypes.Unknown;
			}

			/// <summary>
			/// Exact, case-sensitive match after trimming; "LAN" maps to Ethernet, and anything
			/// else gives Unknown.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private DevMediaType GetMediaType(String o)
			{
				String s = o.Trim();
				if( s == "FTDI" )
					return DevMediaType.FTDI;
				if( s == "UART" )
					return DevMediaType.UART;
				else if( s == "USB" )
					return DevMediaType.USB;
				else if( s == "LAN" )
					return DevMediaType.Ethernet;
				else
					return DevMediaType.Unknown;
			}

			#endregion // Constructors ...

			#region Public methods ...

			/// <summary>
			/// Drops the five-character "PLCM," prefix, so "PLCM,PLD880, USB, v, 1a2b3c" becomes
			/// "PLD880, USB, v, 1a2b3c", with "BL" in front in bootloader mode.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override String ToString()
			{
				String aCaption = FullDescription.Substring("PLCM".Length + 1);
				return (BLMode) ? "BL" + aCaption : aCaption;
			}

			/// <summary>
			/// A null argument makes the field access throw NullReferenceException, and a
			/// non-DevDescr makes the cast throw InvalidCastException. The full 32-bit serial is
			/// compared here, with no mask.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			int IComparable.CompareTo(Object obj)
			{
				DevDescr aDescr = (DevDescr)obj;
				if( this.meType > aDescr.meType )      return 1;
				else if( this.meType < aDescr.meType ) return -1;
				else if( this.meMedia > aDescr.meMedia )     return 1;
				else if( this.meMedia < aDescr.meMedia )     return -1;
				else if( this.miSerial > aDescr.miSerial )   return 1;
				else if( this.miSerial < aDescr.miSerial )   return -1;
				else return 0;
			}
			
			/// <summary>
			/// Serials are compared on their low 24 bits when either side's top byte is zero, and
			/// on all 32 bits only when both are nonzero. So 0x0012ABCD equals 0x0112ABCD, but
			/// 0x0112ABCD does not equal 0x0212ABCD.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override bool Equals(object obj)
			{
				if( obj != null && obj is DevDescr )
				{
					DevDescr aDescr = (DevDescr)obj;
					UInt32 mask;
					if( 0 == (aDescr.miSerial & 0xff000000)) 
						mask = 0x00ffffff;
					else
						mask = 0xffffffff;

					if( 0 == (this.miSerial & 0xff000000)) 
						mask = 0x00ffffff;

					return ( 
						this.meType == aDescr.meType && 
						this.meMedia == aDescr.meMedia &&
						(this.miSerial & mask) == (aDescr.miSerial & mask) );
				}
				else return false;
			}

			/// <summary>
			/// Uses the same serial masking as Equals(object); with ignoreMediaType set,
			/// descriptors that differ only in media are equal.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Equals(object obj, bool ignoreMediaType)
			{
				if ( obj != null && obj is DevDescr )
				{
					DevDescr aDescr = (DevDescr)obj;
					UInt32 mask;
					if (0 == (aDescr.miSerial & 0xff000000))
						mask = 0x00ffffff;
					else
						mask = 0xffffffff;

					if (0 == (this.miSerial & 0xff000000))
						mask = 0x00ffffff;

					Boolean aResult = ((this.meType == aDescr.meType) && ((this.miSerial & mask) == (aDescr.miSerial & mask)));
					if (ignoreMediaType)
						return aResult;
					else if (aResult)
						return (this.meMedia == aDescr.meMedia);
					else
						return false;
				}
				else return false;
			}

            /// <summary>
            /// Only the low 24 bits of the serial enter the hash, so any two descriptors that
            /// Equals(object) treats as equal under either mask hash alike; media is part of the
            /// hash, so Equals with ignoreMediaType has no matching hash.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
			public override int GetHashCode()
			{
				return ((int)meType * 397 + (int)meMedia) * 397 ^ (int)(miSerial & 0x00ffffff);
			}

			/// <summary>
			/// An Unknown or unlisted type returns "Undefined" at once, without reading media,
			/// version or serial. PLDS880_L4 renders as "PLDS880", so parsing that text back gives
			/// PLDS880.
			/// </summary>
			public String FullDescription
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					String aBName = "";
					switch(meType)
					{
						case DevTypes.PX1:        aBName = "PLA"; break;
						case DevTypes.PX2:        aBName = "PLB"; break;
						case DevTypes.PLCM4x:        aBName = "PLC"; break; 
						case DevTypes.PLCMLPT2:      aBName = "PLCMLPT2"; break; 
						case DevTypes.PLCMLPT:     aBName = "PLCMLPT"; break;
						case DevTypes.PLCME1:     aBName = "PLCME1"; break;
						case DevTypes.PLCME1b:     aBName = "PLCME1b"; break;
						case DevTypes.PLCME3:      aBName = "PLCME3"; break;
						case DevTypes.PLCME4:      aBName = "PLCME4"; break;
						case DevTypes.PLCME5:      aBName = "PLCME5"; break;
                        case DevTypes.PLCME7:      aBName = "PLCME7"; break;
						case DevTypes.PLC230:      aBName = "PL230"; break;
						case DevTypes.PLDS880:     aBName = "PLDS880"; break;
						case DevTypes.PLD880_G2:     aBName = "PLD880"; break;
						case DevTypes.PLD545_G4:    aBName = "PLD545"; break;
						case DevTypes.PLD8220_G3:     aBName = "PLD8220_G3"; break;
						case DevTypes.PLS15220:    aBName = "PLS15220"; break;
                        case DevTypes.PLDS880_L4:  aBName = "PLDS880"; break;
                        case DevTypes.PLD1090S:    aBName = "PLD1090S"; break;
						case DevTypes.PLDB2080:      aBName = "PLDB2080"; break;
						case DevTypes.PLDB2080S:     aBName = "PLDB2080S"; break;
						case DevTypes.PLX1:       aBName = "PLX1"; break;
						case DevTypes.Pendant:    aBName = "PENDANT"; break;
						case DevTypes.PLCS_L:        aBName = "PLCS"; break;
						case DevTypes.TH1:        aBName = "TH1"; break;
						case DevTypes.THC_THC1:    aBName = "THC_THC1"; break;
						case DevTypes.THC_THC2:    aBName = "THC_THC2"; break;
						case DevTypes.THC_THC3:    aBName = "THC_THC3"; break;
						case DevTypes.GC1:        aBName = "GC1"; break;
						case DevTypes.PLC001:     aBName = "PLC001"; break;
						case DevTypes.PLC002:     aBName = "PLC002"; break;
						case DevTypes.Unknown:
						default:               return "Undefined";
					}
					String aMedia = "";
					switch( meMedia )
					{
						case DevMediaType.FTDI:     aMedia = "FTDI"; break;
						case DevMediaType.USB:      aMedia = "USB"; break;
						case DevMediaType.UART:     aMedia = "UART"; break;
						case DevMediaType.Ethernet: aMedia = "LAN"; break;
						case DevMediaType.Unknown:
						default:                       aMedia = "Undefined"; break;
					}
					// Produces e.g. "PLCM,PLD880, USB, <version>, 1a2b3c"; the missing space after
					// the first comma is what ToString's fixed five-character cut relies on.
					return String.Concat(
						"PLCM,",
						aBName,
						", ",
						aMedia,
						", ",
						this.moVer.VerStr,
						", ",
						this.msSerial);
				}
			}
			#endregion // Public methods ...

		}
	}
}
