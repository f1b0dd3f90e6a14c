/*
 * Holds one oxygen-cutting preset as fourteen double settings plus a metadata object that gives
 * the preset its identity. Every setter ignores a new value within
 * SharedConstants.DoubleValueDifference of the current one; otherwise it stores the value and then
 * calls PropertyChanged.Raise with the property name, so bound views refresh only on real changes.
 * The public constructor fills fixed defaults, and DeepClone goes through a private copy
 * constructor that copies every value and deep-clones the metadata. Ordering, equality and hashing
 * all delegate to the metadata's name, so two presets with the same name compare equal whatever
 * their settings.
 */
using System;
using System.ComponentModel;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Helpers;
using BrilaDex.GUI.Shared.Constants;

namespace BrilaDex.GUI.Oxyfuel.Models
{
    /// <summary>
    /// Oxygen cutting presets
    /// </summary>
    public partial class OxyPreset : INotifyPropertyChanged, IDeepClonable<OxyPreset>, IComparable<OxyPreset>
    {
        /// <summary>
        /// Assigned only in the constructors, and read by CompareTo, Equals and GetHashCode, so the
        /// preset's identity lives entirely in this object; the object itself stays mutable through
        /// its own setters.
        /// </summary>
        private readonly OxyPresetMetadata _metadata;

        /// <summary>
        /// Raw stored values with no unit conversion; the view model converts some of them between
        /// the preset's DistanceUnits and the display units before showing them.
        /// </summary>
        private double _cuttingFeed;
        private double _probeStartHeight;
        private double _probeFeed;
        private double _cuttingHeight;
        private double _rapidHeight;
        private double _probeRadius;
        private double _nozzleHeight;
        private double _regDelay;
        private double _regSpeed;
        private double _pipeDiameter;
        private double _preheatDelay;
        private double _preheatOffDelay;
        private double _burningDelay;
        private double _cutOffDelay;

        public OxyPresetMetadata Metadata { get { return _metadata; } }

        /// <summary>
        /// Material Feedrate (mm/min).
        /// </summary>
        public double CuttingFeed
        {
            get { return _cuttingFeed; }
            set
            {
                // A value within the tolerance counts as unchanged, so nothing is stored and no
                // event fires; every setter below follows the same check, store, raise order.
                if (Math.Abs(_cuttingFeed - value) < SharedConstants.DoubleValueDifference)
                    return;
                _cuttingFeed = value;
                // Raised only after the field is written, so a handler that reads the property
                // back sees the new value.
                PropertyChanged.Raise(this, "CuttingFeed");
            }
        }
         
        /// <summary>
        /// Distance between the nozzle and the plate measuring start point (mm).
        /// </summary>
        public double ProbeStartHeight
        {
            get { return _probeStartHeight; }
            set
            {
                if (Math.Abs(_probeStartHeight - value) < SharedConstants.DoubleValueDifference)
                    return;
                _probeStartHeight = value;
                PropertyChanged.Raise(this, "ProbeStartHeight");
            }
        }
         
        /// <summary>
        /// Probe Feedrate (mm/min).
        /// </summary>
        public double ProbeFeed
        {
            get { return _probeFeed; }
            set
            {
                if (Math.Abs(_probeFeed - value) < SharedConstants.DoubleValueDifference)
                    return;
                _probeFeed = value;
                PropertyChanged.Raise(this, "ProbeFeed");
            }
        }
         
        /// <summary>
        /// Height above the plate to start the cut (mm).
        /// </summary>
        public double CuttingHeight
        {
            get { return _cuttingHeight; }
            set
            {
                if (Math.Abs(_cuttingHeight - value) < SharedConstants.DoubleValueDifference)
                    return;
                _cuttingHeight = value;
                PropertyChanged.Raise(this, "CuttingHeight");
            }
        }
         
        /// <summary>
        /// Height above the material for rapid moves (mm).
        /// </summary>
        public double RapidHeight
        {
            get { return _rapidHeight; }
            set
            {
                if (Math.Abs(_rapidHeight - value) < SharedConstants.DoubleValueDifference)
                    return;
                _rapidHeight = value;
                PropertyChanged.Raise(this, "RapidHeight");
            }
        }
         
        /// <summary>
        /// Radius of the tube probing (mm).
        /// </summary>
        public double ProbeRadius
        {
            get { return _probeRadius; }
            set
            {
                if (Math.Abs(_probeRadius - value) < SharedConstants.DoubleValueDifference)
                    return;
                _probeRadius = value;
                PropertyChanged.Raise(this, "ProbeRadius");
            }
        }
         
        /// <summary>
        /// Distance between the nozzle and the plate during cutting (mm).
        /// </summary>
        public double NozzleHeight
        {
            get { return _nozzleHeight; }
            set
            {
                if (Math.Abs(_nozzleHeight - value) < SharedConstants.DoubleValueDifference)
                    return;
                _nozzleHeight = value;
                PropertyChanged.Raise(this, "NozzleHeight");
            }
        }
         
        /// <summary>
        /// Register Delay, Time to activate the regulator motor when piercing cutting head begins (s).
        /// </summary>
        public double RegDelay
        {
            get { return _regDelay; }
            set
            {
                if (Math.Abs(_regDelay - value) < SharedConstants.DoubleValueDifference)
                    return;
                _regDelay = value;
                PropertyChanged.Raise(this, "RegDelay");
            }
        }
         
        /// <summary>
        /// Speed of Register Motor (volt).
        /// </summary>
        public double RegSpeed
        {
            get { return _regSpeed; }
            set
            {
                if (Math.Abs(_regSpeed - value) < SharedConstants.DoubleValueDifference)
                    return;
                _regSpeed = value;
                PropertyChanged.Raise(this, "RegSpeed");
            }
        }
         
        /// <summary>
        /// Nominal diameter of the pipe (mm). Set this value to 0 if the plate is sheet metal.
        /// </summary>
        public double PipeDiameter
        {
            get { return _pipeDiameter; }
            set
            {
                if (Math.Abs(_pipeDiameter - value) < SharedConstants.DoubleValueDifference)
                    return;
                       _pipeDiameter = value;
                              PropertyChanged.Raise(this, "PipeDiameter");
            }
        }
         
        /// <summary>
        /// Preheat delay, Pull scissor up with an M53 at this time after starting oxy-fuel gas mixing (s).
        /// </summary>
        public double PreheatDelay
        {
            get { return _preheatDelay; }
            set
            {
                if (Math.Abs(_preheatDelay - value) < SharedConstants.DoubleValueDifference)
                    return;
                               _preheatDelay = value;
                PropertyChanged.Raise(this, "PreheatDelay");
            }
        }
         
        /// <summary>
        /// Preheat off delay, Close scissor with an M52 at this time after starting oxy-fuel gas mixing (s).
        /// </summary>
        public double PreheatOffDelay
        {
            get { return _preheatOffDelay; }
            set
            {
                if (Math.Abs(_preheatOffDelay - value) < SharedConstants.DoubleValueDifference)
                    return;
                       _preheatOffDelay = value;
                       PropertyChanged.Raise(this, "PreheatOffDelay");
            }
        }
         
        /// <summary>
        /// Burning delay, Oxy-Fuel gas mixing turn on delay in after preheat with an M41 (s).
        /// </summary>
        public double BurningDelay
        {
            get { return _burningDelay; }
            set
            {
                if (Math.Abs(_burningDelay - value) < SharedConstants.DoubleValueDifference)
                    return;
                _burningDelay = value;
                PropertyChanged.Raise(this, "BurningDelay");
            }
        }
         
        /// <summary>
        /// Cut Off Delay, Oxy-Fuel gas mixing turn off delay in after starting cutting with an M41 (s).
        /// </summary>
        public double CutOffDelay
        {
            get { return _cutOffDelay; }
            set
            {
                if (Math.Abs(_cutOffDelay - value) < SharedConstants.DoubleValueDifference)
                    return;
                _cutOffDelay = value;
                       PropertyChanged.Raise(this, "CutOffDelay");
            }
        }

        /// <summary>
        /// Initializing of presets
        /// </summary>
        public OxyPreset(OxyPresetMetadata metadata)
        {
            // The metadata is kept by reference, not copied, so the caller and this preset share
            // one object; it must not be null, because CompareTo, Equals and GetHashCode
            // dereference it.
            _metadata = metadata;

            // Defaults go straight into the fields and bypass the setters, so construction raises
            // no PropertyChanged; for example, a new preset starts with a feed of 1000 mm/min, a
            // cutting height of 3.2 mm and a pipe diameter of 0, which marks sheet metal.
            _cuttingFeed = 1000;
            _probeStartHeight = 5;
            _cuttingHeight = 3.2;
            _rapidHeight = 15;
            _probeFeed = 500;
            _probeRadius = 75;
            _nozzleHeight = 0;
            _regDelay = 1;
            _regSpeed = 300;
            _pipeDiameter = 0;
            _preheatDelay = 10;
            _preheatOffDelay = 0.5;
            _burningDelay = 3;
            _cutOffDelay = 0.5;
        }

        /// <summary>
        /// Reachable only through DeepClone; the source's PropertyChanged subscribers are not
        /// carried over, because the new object's event starts with no handlers.
        /// </summary>
        private OxyPreset(OxyPreset instance)
        {
            // The metadata is deep-cloned so that renaming or editing the clone's metadata leaves
            // the source preset untouched; a source with null metadata throws here.
            _metadata = (OxyPresetMetadata)instance.Metadata.DeepClone();

            // Doubles are value types, so plain assignment gives the clone independent copies of
            // every setting.
            _cuttingFeed = instance._cuttingFeed;
            _probeStartHeight = instance._probeStartHeight;
            _cuttingHeight = instance._cuttingHeight;
            _rapidHeight = instance._rapidHeight;
            _probeFeed = instance._probeFeed;
            _probeRadius = instance._probeRadius;
            _nozzleHeight = instance._nozzleHeight;
            _regDelay = instance._regDelay;
            _regSpeed = instance._regSpeed;
            _pipeDiameter = instance._pipeDiameter;
            _preheatDelay = instance._preheatDelay;
            _preheatOffDelay = instance._preheatOffDelay;
            _burningDelay = instance._burningDelay;
            _cutOffDelay = instance._cutOffDelay;
        }

        public OxyPreset DeepClone()
        {
            return new OxyPreset(this);
        }

        #region IComparable, IEquatable and Object Override Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sorts by the effective metadata name using ordinal, case-insensitive comparison: "steel
        /// 10" and "STEEL 10" give 0, and "Aluminium" sorts before "Steel"; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(OxyPreset obj)
        {
            return string.Compare(_metadata.Name, obj.Metadata.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns false for null, true for the same instance, and otherwise defers to the
        /// metadata, which compares names ignoring case; presets named "Plate 10" and "PLATE 10"
        /// are equal even if every cutting value differs.
        /// </summary>
        public bool Equals(OxyPreset other)
        {
            if ((object)other == null)
                return false;

            return ReferenceEquals(this, other) || _metadata.Equals(other._metadata);
        }

        /// <summary>
        /// The exact runtime-type check means an instance of a derived type never equals a plain
        /// OxyPreset, even when the names match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (null == obj)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (GetType() != obj.GetType())
                return false;
            return Equals((OxyPreset)obj);
        }

        /// <summary>
        /// Uses the metadata hash, which is built from the name with the same case-insensitive
        /// comparer, so equal presets share a hash; the hash changes whenever the name changes.
        /// </summary>
        public override int GetHashCode()
        {
            return _metadata.GetHashCode();
        }

        /// <summary>
        /// object.Equals handles nulls first (both null gives true, only one null gives false) and
        /// then calls the virtual Equals, so calling it here does not recurse back into this
        /// operator.
        /// </summary>
        public static bool operator ==(OxyPreset left, OxyPreset right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(OxyPreset left, OxyPreset right)
        {
            return !(object.Equals(left, right));
        }
        #endregion
    }
}
