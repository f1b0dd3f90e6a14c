using System.Runtime.Serialization;
using BrilaDex.GUI.Shared.Enumerations;
namespace BrilaDex.GUI.Shared.Models
{
    /// <summary>
    /// Identification of a controller control: its type and index number; equal ids name the same control
    /// whatever their unit conversion flag
    /// </summary>
    [DataContract]
    public partial class CompositeID
    {
        [DataMember]
        PMControlType _controlType;

        [DataMember]
        ushort _indexNumber;

        [DataMember]
        bool _unitConversionNecessary;

        public PMControlType ControlType
        {
            get { return _controlType; }
        }

        /// <summary>
        /// Index of the control among the ones of its type (u16 on the wire)
        /// </summary>
        public ushort IndexNumber
        {
            get { return _indexNumber; }
        }

        /// <summary>
        /// The value of the control is a distance in millimeters and is converted to the user's units
        /// </summary>
        public bool UnitConversionNecessary
        {
            get { return _unitConversionNecessary; }
            set { _unitConversionNecessary = value; }
        }

        /// <summary>
        /// Type and index number in one value
        /// </summary>
        public int ID
        {
            get { return ((int)_controlType << 16) | _indexNumber; }
        }

        public string ControlIdentifierSpecString
        {
            get { return string.Format("{0}:{1}", _controlType, _indexNumber); }
        }

        public static CompositeID GCODE { get { return PMID.FilePathID; } }
        public static CompositeID FileGCodeOutPort { get { return PMID.FileGCodeOutPortID; } }
        public static CompositeID FileGCodeInPort { get { return PMID.FileGCodeInPortID; } }
        public static CompositeID File3DPort { get { return PMID.File3DPortID; } }

        public CompositeID(PMControlType controlType, int indexNumber, bool unitConversionNecessary = false)
        {
            _controlType = controlType;
            _indexNumber = (ushort)indexNumber;
            _unitConversionNecessary = unitConversionNecessary;
        }

        public CompositeID() : this(PMControlType.NotDefined, 0)
        {
        }

        public override bool Equals(object obj)
        {
            var other = obj as CompositeID;
            return other != null && other._controlType == _controlType && other._indexNumber == _indexNumber;
        }

        public override int GetHashCode()
        {
            return ID;
        }

        public override string ToString()
        {
            return ControlIdentifierSpecString;
        }
    }
}
