/*
 * Holds the configurable server values the GUI edits: connection port and name, the last device
 * and THC used, look-ahead, prep-move, probing and spark timings, and G-code handling flags. Each
 * public property wraps a private backing field. Its setter ignores a value equal to the current
 * one (doubles are compared within a tolerance); otherwise it stores the value and raises
 * PropertyChanged with the property name, so bound views refresh. The public constructor fills
 * defaults, and DeepClone builds a field-by-field copy through the private constructor. Both
 * constructors write fields directly, so neither raises notifications.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Enumerations;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Models
{
    /// <summary>
    /// Settings object that can notify listeners of each property change and can produce an
    /// independent copy of itself through DeepClone.
    /// </summary>
    public class ServerSettings : IDeepClonable<ServerSettings>, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged is raised during construction.
        /// _curDevLicenseRequestKey is not assigned here and stays null; its getter turns that into
        /// an empty string.
        /// </summary>
        public ServerSettings()
        {
            // Set all values to their default values
            _devicePins = string.Empty;
            _thcLastUsed = string.Empty;
            // Numeric defaults come from PMConstants, so changing a default there changes every
            // freshly built instance.
            _probingPlateHeight = PMConstants.DoubleDefaultValue;
            _prepMoveFeedrate = PMConstants.DoubleDefaultValue;
            _gCodeInitString = string.Empty;
            // The client port is the only literal numeric default; the other numbers come from
            // constants.
            _clientPort = 12345;
            _prepMoveOrder = PMConstants.DefaultPrepMoveOrder;
            _lookAhead = PMConstants.Int32DefaultValue;
            _deviceLastUsed = string.Empty;
            _srvName = string.Empty;
            _firingSparkPrepDelay = PMConstants.DoubleDefaultValue;
            _firingSparkDelay = PMConstants.DoubleDefaultValue;
            _probingSpeed = PMConstants.DoubleDefaultValue;
            _prepMoveStrategy = PrepMoveStrategy.None;
            _safeZHeight = PMConstants.DoubleDefaultValue;
            _ignoreToolchange = true;
            _useGCodeCaching = true;

            // Statistics sending and G92 persistence start enabled. Safe Z, oxy autoprobing,
            // Z-move ignoring and stopping on tool change start disabled.
            _sendStat = true;
            _useSafeZ = false;
            _oxyAutoprobing = false;
            _ignoreZMoves = false;
            _ignoreUnknownCodes = true;
            _stopOnToolChange = false;
            _g92Persistence = true; // Enable it be default
        }

        /// <summary>
        /// Copies every backing field, including the raw license request key, into the new
        /// instance. The strings are immutable and the other fields are value types, so the copy
        /// shares no mutable state with the source. Event subscribers are not copied, so the new
        /// instance starts with no listeners.
        /// </summary>
        private ServerSettings(ServerSettings obj)
        {
            // Copy the values
            _lookAhead = obj._lookAhead;
            _deviceLastUsed = obj._deviceLastUsed;
            _thcLastUsed = obj._thcLastUsed;
            _clientPort = obj._clientPort;
            _devicePins = obj._devicePins;
            _gCodeInitString = obj._gCodeInitString;
            _srvName = obj._srvName;
            _curDevLicenseRequestKey = obj._curDevLicenseRequestKey;
            _prepMoveOrder = obj._prepMoveOrder;
            _prepMoveFeedrate = obj._prepMoveFeedrate;
            _ignoreUnknownCodes = obj._ignoreUnknownCodes;
            _stopOnToolChange = obj._stopOnToolChange;
            _ignoreZMoves = obj._ignoreZMoves;
            _oxyAutoprobing = obj._oxyAutoprobing;
            _prepMoveStrategy = obj._prepMoveStrategy;
            _useSafeZ = obj._useSafeZ;
            _safeZHeight = obj._safeZHeight;
            _ignoreToolchange = obj._ignoreToolchange;
            _firingSparkPrepDelay = obj._firingSparkPrepDelay;
            _firingSparkDelay = obj._firingSparkDelay;
            _useGCodeCaching = obj._useGCodeCaching;
            _probingSpeed = obj._probingSpeed;
            _sendStat = obj._sendStat;
            _probingPlateHeight = obj._probingPlateHeight;
            _g92Persistence = obj._g92Persistence;
        }

        #endregion

        #region Properties

        public string SrvName
        {
            get => _srvName;
            set
            {
                // String comparison is ordinal and case-sensitive, so "Main" and "main" count as
                // different values and raise a notification.
                if (_srvName == value) return;
                _srvName = value;
                PropertyChanged.Raise(this, nameof(SrvName));
            }
        }

        /// <summary>
        /// The setter stores any int; no port range is enforced here.
        /// </summary>
        public int ClientPort
        {
            get => _clientPort;
            set
            {
                if (_clientPort == value) return;
                _clientPort = value;
                PropertyChanged.Raise(this, nameof(ClientPort));
            }
        }

        public string DeviceLastUsed
        {
            get => _deviceLastUsed;
            set
            {
                if (_deviceLastUsed == value) return;
                _deviceLastUsed = value;
                PropertyChanged.Raise(this, nameof(DeviceLastUsed));
            }
        }

        public string ThcLastUsed
        {
            get => _thcLastUsed;
            set
            {
                if (_thcLastUsed == value) return;
                _thcLastUsed = value;
                PropertyChanged.Raise(this, nameof(ThcLastUsed));
            }
        }

        /// <summary>
        /// Starts at PMConstants.Int32DefaultValue, and like the other int and string setters,
        /// raises no event when the same value is assigned again.
        /// </summary>
        public int LookAhead
        {
            get => _lookAhead;
            set
            {
                if (_lookAhead == value) return;
                _lookAhead = value;
                PropertyChanged.Raise(this, nameof(LookAhead));
            }
        }

        /// <summary>
        /// The getter upper-cases with the current culture and maps null to an empty string. The
        /// setter, however, compares against the raw stored text. With "abc" stored, assigning
        /// "ABC" raises a change even though the getter already returned "ABC". Assigning null over
        /// null does nothing.
        /// </summary>
        public string CurDevLicenseRequestKey
        {
            get => _curDevLicenseRequestKey?.ToUpper() ?? string.Empty;
            set
            {
                if (_curDevLicenseRequestKey == value) return;
                _curDevLicenseRequestKey = value;
                PropertyChanged.Raise(this, nameof(CurDevLicenseRequestKey));
            }
        }

        public string GCodeInitString
        {
            get => _gCodeInitString;
            set
            {
                if (_gCodeInitString == value) return;
                _gCodeInitString = value;
                PropertyChanged.Raise(this, nameof(GCodeInitString));
            }
        }

        public string DevicePins
        {
            get => _devicePins;
            set
            {
                if (_devicePins == value) return;
                _devicePins = value;
                PropertyChanged.Raise(this, nameof(DevicePins));
            }
        }

        /// <summary>
        /// Enum value; the default constructor sets PrepMoveStrategy.None.
        /// </summary>
        public PrepMoveStrategy PrepMoveStrategy
        {
            get => _prepMoveStrategy;
            set
            {
                if (_prepMoveStrategy == value) return;
                _prepMoveStrategy = value;
                PropertyChanged.Raise(this, nameof(PrepMoveStrategy));
            }
        }

        public bool UseSafeZ
        {
            get => _useSafeZ;
            set
            {
                if (_useSafeZ == value) return;
                _useSafeZ = value;
                PropertyChanged.Raise(this, nameof(UseSafeZ));
            }
        }

        public double SafeZHeight
        {
            get => _safeZHeight;
            set
            {
                // A value whose distance from the current one is below
                // SharedConstants.DoubleValueDifference is discarded: the field keeps its old
                // value and no event fires. A NaN fails the comparison, so it is always stored and
                // notified. Once NaN is stored, every later assignment passes as well.
                if (Math.Abs(_safeZHeight - value) < SharedConstants.DoubleValueDifference) return;
                _safeZHeight = value;
                PropertyChanged.Raise(this, nameof(SafeZHeight));
            }
        }

        public bool IgnoreToolchange
        {
            get => _ignoreToolchange;
            set
            {
                if (_ignoreToolchange == value) return;
                _ignoreToolchange = value;
                PropertyChanged.Raise(this, nameof(IgnoreToolchange));
            }
        }

        public double FiringSparkPrepDelay
        {
            get => _firingSparkPrepDelay;
            set
            {
                // Uses the same tolerance rule as SafeZHeight: near-equal values are neither
                // stored nor notified.
                if (Math.Abs(_firingSparkPrepDelay - value) < SharedConstants.DoubleValueDifference) return;
                _firingSparkPrepDelay = value;
                PropertyChanged.Raise(this, nameof(FiringSparkPrepDelay));
            }
        }

        public double FiringSparkDelay
        {
            get => _firingSparkDelay;
            set
            {
                // Uses the same tolerance rule; a spark delay that differs by less than the
                // threshold leaves the stored delay unchanged.
                if (Math.Abs(_firingSparkDelay - value) < SharedConstants.DoubleValueDifference) return;
                _firingSparkDelay = value;
                PropertyChanged.Raise(this, nameof(FiringSparkDelay));
            }
        }

        public bool UseGCodeCaching
        {
            get => _useGCodeCaching;
            set
            {
                if (_useGCodeCaching == value) return;
                _useGCodeCaching = value;
                PropertyChanged.Raise(this, nameof(UseGCodeCaching));
            }
        }

        public double ProbingSpeed
        {
            get => _probingSpeed;
            set
            {
                // Uses the same tolerance rule; it starts from PMConstants.DoubleDefaultValue like
                // the other doubles.
                if (Math.Abs(_probingSpeed - value) < SharedConstants.DoubleValueDifference) return;
                _probingSpeed = value;
                PropertyChanged.Raise(this, nameof(ProbingSpeed));
            }
        }

        public double ProbingPlateHeight
        {
            get => _probingPlateHeight;
            set
            {
                // Uses the same tolerance rule as the other double setters.
                if (Math.Abs(_probingPlateHeight - value) < SharedConstants.DoubleValueDifference) return;
                _probingPlateHeight = value;
                PropertyChanged.Raise(this, nameof(ProbingPlateHeight));
            }
        }

        public bool SendStat
        {
            get => _sendStat;
            set
            {
                if (_sendStat == value) return;
                _sendStat = value;
                PropertyChanged.Raise(this, nameof(SendStat));
            }
        }

        public bool OxyAutoprobing
        {
            get => _oxyAutoprobing;
            set
            {
                if (_oxyAutoprobing == value) return;
                _oxyAutoprobing = value;
                PropertyChanged.Raise(this, nameof(OxyAutoprobing));
            }
        }

        public bool IgnoreZMoves
        {
            get => _ignoreZMoves;
            set
            {
                if (_ignoreZMoves == value) return;
                _ignoreZMoves = value;
                PropertyChanged.Raise(this, nameof(IgnoreZMoves));
            }
        }

        public bool StopOnToolChange
        {
            get => _stopOnToolChange;
            set
            {
                if (_stopOnToolChange == value) return;
                _stopOnToolChange = value;
                PropertyChanged.Raise(this, nameof(StopOnToolChange));
            }
        }

        public bool IgnoreUnknownCodes
        {
            get => _ignoreUnknownCodes;
            set
            {
                if (_ignoreUnknownCodes == value) return;
                _ignoreUnknownCodes = value;
                PropertyChanged.Raise(this, nameof(IgnoreUnknownCodes));
            }
        }

        /// <summary>
        /// Uses the same tolerance rule as SafeZHeight. Its default comes from
        /// PMConstants.DoubleDefaultValue.
        /// </summary>
        public double PrepMoveFeedrate
        {
            get => _prepMoveFeedrate;
            set
            {
                if (Math.Abs(_prepMoveFeedrate - value) < SharedConstants.DoubleValueDifference) return;
                _prepMoveFeedrate = value;
                PropertyChanged.Raise(this, nameof(PrepMoveFeedrate));
            }
        }

        /// <summary>
        /// Starts as PMConstants.DefaultPrepMoveOrder. Any string is accepted; its content is not
        /// checked here.
        /// </summary>
        public string PrepMoveOrder
        {
            get => _prepMoveOrder;
            set
            {
                if (_prepMoveOrder == value) return;
                _prepMoveOrder = value;
                PropertyChanged.Raise(this, nameof(PrepMoveOrder));
            }
        }

        /// <summary>
        /// The default constructor enables this setting; copies keep whatever the source holds.
        /// </summary>
        public bool G92Persistence
        {
            get => _g92Persistence;
            set
            {
                if (_g92Persistence == value) return;
                _g92Persistence = value;
                PropertyChanged.Raise(this, nameof(G92Persistence));
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Returns a new instance built by the private copy constructor. Later property changes on
        /// the clone do not alter the source, and they notify only listeners attached to the clone
        /// itself.
        /// </summary>
        public ServerSettings DeepClone()
        {
            return new ServerSettings(this);
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only from the property setters, after the backing field already holds the new
        /// value, so handlers reading the property see the updated value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Fields

        #region Backing

        /// <summary>
        /// The backing fields are written only by the constructors and the matching property
        /// setters in this class.
        /// </summary>
        private int _lookAhead; // LookAhead

        private string _srvName; // SrvName

        private string _deviceLastUsed; // DeviceLastUsed

        private string _thcLastUsed; // ThcLastUsed

        private int _clientPort; // ClientPort

        private string _devicePins; // DevicePins

        private string _gCodeInitString; // GCodeInitString

        /// <summary>
        /// This field may hold null or mixed case; callers reading through the property always get
        /// upper-cased text or an empty string.
        /// </summary>
        private string _curDevLicenseRequestKey; // CurDevLicenseRequestKey

        private string _prepMoveOrder; // PrepMoveOrder

        private double _prepMoveFeedrate; // PrepMoveFeedrate

        private bool _ignoreUnknownCodes; // IgnoreUnknownCodes

        private bool _stopOnToolChange; // StopOnToolChange

        private bool _ignoreZMoves; // IgnoreZMoves

        private bool _oxyAutoprobing; // OxyAutoprobing

        private PrepMoveStrategy _prepMoveStrategy; // PrepMoveStrategy

        private bool _useSafeZ; // UseSafeZ

        /// <summary>
        /// Raw stored value; sub-threshold assignments through SafeZHeight never reach it.
        /// </summary>
        private double _safeZHeight; // SafeZHeight

        private bool _ignoreToolchange; // IgnoreToolchange

        private double _firingSparkPrepDelay; // FiringSparkPrepDelay

        private double _firingSparkDelay; // FiringSparkDelay

        private bool _useGCodeCaching; // UseGCodeCaching

        private double _probingSpeed; // ProbingSpeed

        private bool _sendStat; // SendStat

        private double _probingPlateHeight; // ProbingPlateHeight

        /// <summary>
        /// Copied by the copy constructor like every other field, so clones keep the source's
        /// setting.
        /// </summary>
        private bool _g92Persistence; // G92Persistence

        #endregion

        #endregion
    }
}
