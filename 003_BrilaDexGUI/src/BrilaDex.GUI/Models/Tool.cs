/*
 * Holds one tool-table entry, serialized as an XML element named tool with every value written as
 * an attribute. Each property is a plain wrapper over its field, so XmlSerializer reads and writes
 * values straight through the setters. CompareTo sorts tools by number, and a PropertyChanged
 * event is declared for data binding.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BrilaDex.GUI.Models
{
	[Serializable()]
	[System.Xml.Serialization.XmlType("tool")]
	public class Tool : INotifyPropertyChanged, IComparable<Tool>
	{
		private int toolNumber;

		private int pocketNumber;

		private double length;

		private double dia;

		private double pocketX;

		private double pocketY;

		private double pocketZ;

		private double pocketA;

		private double pocketB;

		private double pocketC;

		private double pocketU;

		private double pocketV;

		private double pocketW;

		private string descr;

		/// <summary>
		/// The XmlAttribute names, not the property names, must match the attribute names in the
		/// XML being read.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName="number")]
		public int ToolNumber
		{
			get
			{
				return this.toolNumber;
			}
			set
			{
				this.toolNumber = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket")]
		public int PocketNumber
		{
			get
			{
				return this.pocketNumber;
			}
			set
			{
				this.pocketNumber = value;
			}
		}

		/// <summary>
		/// Length is stored under the attribute name Z, so renaming either side breaks round-trips
		/// with existing files.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName="Z")]
		public double Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="diam")]
		public double Dia
		{
			get
			{
				return this.dia;
			}
			set
			{
				this.dia = value;
			}
		}

		/// <summary>
		/// This is the first of nine pocket_ attributes, from pocket_X through pocket_W. Each is a
		/// double that the constructor sets to 0, and an attribute missing from the XML keeps that
		/// 0 after deserialization.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_X")]
		public double PocketX
		{
			get
			{
				return this.pocketX;
			}
			set
			{
				this.pocketX = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_Y")]
		public double PocketY
		{
			get
			{
				return this.pocketY;
			}
			set
			{
				this.pocketY = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_Z")]
		public double PocketZ
		{
			get
			{
				return this.pocketZ;
			}
			set
			{
				this.pocketZ = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_A")]
		public double PocketA
		{
			get
			{
				return this.pocketA;
			}
			set
			{
				this.pocketA = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_B")]
		public double PocketB
		{
			get
			{
				return this.pocketB;
			}
			set
			{
				this.pocketB = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_C")]
		public double PocketC
		{
			get
			{
				return this.pocketC;
			}
			set
			{
				this.pocketC = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_U")]
		public double PocketU
		{
			get
			{
				return this.pocketU;
			}
			set
			{
				this.pocketU = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_V")]
		public double PocketV
		{
			get
			{
				return this.pocketV;
			}
			set
			{
				this.pocketV = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="pocket_W")]
		public double PocketW
		{
			get
			{
				return this.pocketW;
			}
			set
			{
				this.pocketW = value;
			}
		}

		[System.Xml.Serialization.XmlAttribute(AttributeName="descr")]
		public string Descr
		{
			get
			{
				return this.descr;
			}
			set
			{
				this.descr = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged with the given name only when at least one handler is subscribed,
		/// because invoking a null delegate would throw.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged((object)this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor, and its values are what any
		/// absent attribute keeps. Both numbers get PMConstants.Int32DefaultValue, the doubles get
		/// 0, and Descr gets an empty string rather than null.
		/// </summary>
		public Tool()
		{
			this.ToolNumber = BrilaDex.GUI.Constants.PMConstants.Int32DefaultValue;
			this.PocketNumber = BrilaDex.GUI.Constants.PMConstants.Int32DefaultValue;
			this.Length = 0d;
			this.Dia = 0d;
			this.PocketX = 0d;
			this.PocketY = 0d;
			this.PocketZ = 0d;
			this.PocketA = 0d;
			this.PocketB = 0d;
			this.PocketC = 0d;
			this.PocketU = 0d;
			this.PocketV = 0d;
			this.PocketW = 0d;
			this.Descr = string.Empty;
		}

		/// <summary>
		/// Orders tools by ToolNumber alone, so tools 3 and 7 compare negative and 3 sorts first.
		/// Two tools with the same number compare as 0 whatever their pockets are. other must not
		/// be null, or reading its ToolNumber throws.
		/// </summary>
		public int CompareTo(Tool other)
		{
			return this.ToolNumber.CompareTo(other.ToolNumber);
		}
	}
}
