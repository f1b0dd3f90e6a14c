/*
 * Holds one named set of numeric settings plus one flag, seeded with fixed defaults, and exposes
 * each as a property that raises PropertyChanged only when the value really changes. Doubles count
 * as changed only when they move by at least a shared tolerance, so tiny edits are dropped. A deep
 * clone copies every setting and a deep copy of the metadata object. Ordering uses the metadata
 * name, ignoring case. Equality and hashing look only at the metadata, so presets with identical
 * metadata are equal whatever their settings hold.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Plasma.Models {
    public partial class Preset : INotifyPropertyChanged, IDeepClonable<Preset>, IComparable<Preset>, IEquatable<Preset> {
        /// <summary>
        /// Readonly and set once per instance; it is the only input to Equals and GetHashCode and
        /// supplies the name used by CompareTo, so it fixes the preset's identity.
        /// </summary>
        private readonly PresetMetadata _metadata;
        /// <summary>
        /// The value fields below get their starting values in the internal constructor and change
        /// afterwards only through the matching property setters.
        /// </summary>
        private double _cuttingFeed;
        private double _cuttingFeedProd;
        private double _probeStartHeight;
        private double _probeFeed;
        private double _pierceHeight;
        private double _pierceDelay;
        private double _cuttingHeight;
        private double _durationArcTransfer;
        private double _rapidHeight;
        private double _probeRadius;
        private double _nozzleHeight;
        private bool _edgeStart;
        private double _voltageDesired;
        private double _voltageDesiredProd;
        private double _voltageExcess;
        private double _voltageDivider;
        private double _regulationDelay;
        private double _smartBurnHeight;
        private double _regulationSpeed;
        private double _regulationSpeedMin;
        private double _tubeDiameter;
        private double _arcSlowdownRadius;
        private double _arcSlowdownPercent;

        /// <summary>
        /// Internal, so new presets can only be made from inside this assembly. The given metadata
        /// reference is stored as is, not copied, so the caller and this preset share one metadata
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Preset(PresetMetadata meta) {
            _metadata = meta;
            // Each setting starts from a fixed default, for example feed 1000, production feed
            // 1300, cutting height 3.2 and pierce height 6.4; no setter checks these or later
            // values against any range.
            _cuttingFeed = 1000d;
            _cuttingFeedProd = 1300d;
            _arcSlowdownPercent = 50d;
            _arcSlowdownRadius = 5d;
            _cuttingHeight = 3.2;
            _durationArcTransfer = 0d;
            _edgeStart = false;
            _nozzleHeight = 0d;
            _pierceDelay = 0.75;
            _pierceHeight = 6.4;
            _probeFeed = 500d;
            _probeRadius = 75d;
            _rapidHeight = 15d;
            _probeStartHeight = 5d;
            _regulationDelay = 1d;
            _regulationSpeed = 300d;
            _regulationSpeedMin = 100d;
            _smartBurnHeight = 1.5;
            _voltageDesired = 149d;
            _voltageDivider = 1d;
            _voltageExcess = 15d;
            _voltageDesiredProd = 149d;
            _tubeDiameter = 0d;
        }

        /// <summary>
        /// Used only by DeepClone. The PropertyChanged event is not copied, so a clone starts with
        /// no subscribers and edits to it notify nobody who was listening to the source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Preset(Preset other) {
            // The metadata's own DeepClone result is cast back to PresetMetadata, so a result of
            // any other type throws InvalidCastException here. Because the clone gets its own
            // metadata, it stays equal to the source only if that copy compares equal.
            _metadata = (PresetMetadata) other._metadata.DeepClone();
            // All remaining fields are doubles or a bool, so plain assignment gives the clone
            // independent values.
            _cuttingFeed = other._cuttingFeed;
            _cuttingFeedProd = other._cuttingFeedProd;
            _probeStartHeight = other._probeStartHeight;
            _probeFeed = other._probeFeed;
            _pierceHeight = other._pierceHeight;
            _pierceDelay = other._pierceDelay;
            _cuttingHeight = other._cuttingHeight;
            _durationArcTransfer = other._durationArcTransfer;
            _rapidHeight = other._rapidHeight;
            _probeRadius = other._probeRadius;
            _nozzleHeight = other._nozzleHeight;
            _edgeStart = other._edgeStart;
            _voltageDesired = other._voltageDesired;
            _voltageDesiredProd = other._voltageDesiredProd;
            _voltageExcess = other._voltageExcess;
            _voltageDivider = other._voltageDivider;
            _regulationDelay = other._regulationDelay;
            _smartBurnHeight = other._smartBurnHeight;
            _regulationSpeed = other._regulationSpeed;
            _regulationSpeedMin = other._regulationSpeedMin;
            _tubeDiameter = other._tubeDiameter;
            _arcSlowdownRadius = other._arcSlowdownRadius;
            _arcSlowdownPercent = other._arcSlowdownPercent;
        }

        /// <summary>
        /// Get-only: the reference can never be swapped, though any member of the metadata object
        /// itself is still reachable through it.
        /// </summary>
        public PresetMetadata Metadata {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _metadata; }
        }

        /// <summary>
        /// Every double setting below follows the same pattern: the getter returns the field, and
        /// the setter ignores values within tolerance, otherwise stores the value and raises the
        /// event.
        /// </summary>
        public double CuttingFeed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cuttingFeed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Worked case: setting 1000 on a field that holds 1000 gives a difference of 0,
                // which is below any positive tolerance, so nothing is stored or raised. A change
                // smaller than the tolerance is dropped entirely, so repeated small steps never
                // add up. A NaN difference fails the comparison, so NaN is always stored and
                // always raises.
                if (Math.Abs(_cuttingFeed - value) < SharedConstants.DoubleValueDifference) return;

                _cuttingFeed = value;
                // The field is written before the event is raised, so a handler that reads the
                // property sees the new value.
                PropertyChanged.Raise(this);
            }
        }

        /// <summary>
        /// Independent of CuttingFeed: it starts at 1300 rather than 1000, and changing either one
        /// leaves the other alone.
        /// </summary>
        public double CuttingFeedProd {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cuttingFeedProd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_cuttingFeedProd - value) < SharedConstants.DoubleValueDifference) return;

                _cuttingFeedProd = value;
                PropertyChanged.Raise(this);
            }
        }

        public double ProbeStartHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _probeStartHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_probeStartHeight - value) < SharedConstants.DoubleValueDifference) return;

                _probeStartHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public double ProbeFeed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _probeFeed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_probeFeed - value) < SharedConstants.DoubleValueDifference) return;

                _probeFeed = value;
                PropertyChanged.Raise(this);
            }
        }

        public double PierceHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pierceHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_pierceHeight - value) < SharedConstants.DoubleValueDifference) return;

                _pierceHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public double PierceDelay {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pierceDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_pierceDelay - value) < SharedConstants.DoubleValueDifference) return;

                _pierceDelay = value;
                PropertyChanged.Raise(this);
            }
        }

        public double CuttingHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cuttingHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_cuttingHeight - value) < SharedConstants.DoubleValueDifference) return;

                _cuttingHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public double DurationArcTransfer {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _durationArcTransfer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_durationArcTransfer - value) < SharedConstants.DoubleValueDifference) return;

                _durationArcTransfer = value;
                PropertyChanged.Raise(this);
            }
        }

        public double RapidHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rapidHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_rapidHeight - value) < SharedConstants.DoubleValueDifference) return;

                _rapidHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public double ProbeRadius {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _probeRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_probeRadius - value) < SharedConstants.DoubleValueDifference) return;

                _probeRadius = value;
                PropertyChanged.Raise(this);
            }
        }

        public double NozzleHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _nozzleHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_nozzleHeight - value) < SharedConstants.DoubleValueDifference) return;

                _nozzleHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public bool EdgeStart {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _edgeStart; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // A bool has no tolerance, so only a real flip from false to true or back stores
                // the value and raises the event.
                if (_edgeStart.Equals(value)) return;

                _edgeStart = value;
                PropertyChanged.Raise(this);
            }
        }

        public double VoltageDesired {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _voltageDesired; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_voltageDesired - value) < SharedConstants.DoubleValueDifference) return;

                _voltageDesired = value;
                PropertyChanged.Raise(this);
            }
        }

        /// <summary>
        /// Starts at 149 like VoltageDesired, but it is a separate field; after construction the
        /// two only match if each is set on its own.
        /// </summary>
        public double VoltageDesiredProd {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _voltageDesiredProd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_voltageDesiredProd - value) < SharedConstants.DoubleValueDifference) return;

                _voltageDesiredProd = value;
                PropertyChanged.Raise(this);
            }
        }

        public double VoltageExcess {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _voltageExcess; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_voltageExcess - value) < SharedConstants.DoubleValueDifference) return;

                _voltageExcess = value;
                PropertyChanged.Raise(this);
            }
        }

        public double VoltageDivider {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _voltageDivider; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_voltageDivider - value) < SharedConstants.DoubleValueDifference) return;

                _voltageDivider = value;
                PropertyChanged.Raise(this);
            }
        }

        public double RegulationDelay {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _regulationDelay; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_regulationDelay - value) < SharedConstants.DoubleValueDifference) return;

                _regulationDelay = value;
                PropertyChanged.Raise(this);
            }
        }

        public double SmartBurnHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _smartBurnHeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_smartBurnHeight - value) < SharedConstants.DoubleValueDifference) return;

                _smartBurnHeight = value;
                PropertyChanged.Raise(this);
            }
        }

        public double RegulationSpeed {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _regulationSpeed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_regulationSpeed - value) < SharedConstants.DoubleValueDifference) return;

                _regulationSpeed = value;
                PropertyChanged.Raise(this);
            }
        }

        /// <summary>
        /// Starts at 100 while RegulationSpeed starts at 300, but neither setter compares itself to
        /// the other, so nothing keeps this value below it.
        /// </summary>
        public double RegulationSpeedMin {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _regulationSpeedMin; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_regulationSpeedMin - value) < SharedConstants.DoubleValueDifference) return;

                _regulationSpeedMin = value;
                PropertyChanged.Raise(this);
            }
        }

        /// <summary>
        /// Its default of 0 is an ordinary value: setting 0 on a fresh preset is within tolerance,
        /// so it stores nothing and raises no event.
        /// </summary>
        public double TubeDiameter {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tubeDiameter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_tubeDiameter - value) < SharedConstants.DoubleValueDifference) return;

                _tubeDiameter = value;
                PropertyChanged.Raise(this);
            }
        }

        public double ArcSlowdownRadius {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arcSlowdownRadius; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_arcSlowdownRadius - value) < SharedConstants.DoubleValueDifference) return;

                _arcSlowdownRadius = value;
                PropertyChanged.Raise(this);
            }
        }

        public double ArcSlowdownPercent {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _arcSlowdownPercent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (Math.Abs(_arcSlowdownPercent - value) < SharedConstants.DoubleValueDifference) return;

                _arcSlowdownPercent = value;
                PropertyChanged.Raise(this);
            }
        }

        /// <summary>
        /// Raised from every setter through the shared Raise helper, and only after a change passes
        /// that setter's guard.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Builds a new instance through the private copying constructor, so settings and metadata
        /// are duplicated rather than shared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Preset DeepClone() {
            return new Preset(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int CompareTo(Preset obj) {
            // Orders by metadata name only, ignoring case; for example "Steel" and "steel" compare
            // as 0 even when their settings differ. obj must not be null, since its Metadata is
            // read directly.
            return string.Compare(_metadata.Name, obj.Metadata.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A null argument gives false; the same reference gives true without reading metadata;
        /// otherwise the result is whatever the two metadata objects' Equals returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Preset other) {
            if (ReferenceEquals(null, other))
                return false;

            return ReferenceEquals(this, other) || _metadata.Equals(other._metadata);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type, so an instance of a derived type is never
            // equal to a plain Preset, even with equal metadata.
            if (obj.GetType() != GetType())
                return false;

            return Equals((Preset) obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            // Uses the same metadata that Equals compares, so equal presets hash alike and the
            // settings never affect the hash.
            return _metadata.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Preset left, Preset right) {
            // object.Equals handles nulls first: two nulls are equal, one null is not, and two
            // non-null presets fall through to the Equals override above.
            return Equals(left, right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Preset left, Preset right) {
            // Defined as the exact negation of ==, so the two operators always give opposite
            // answers for the same pair.
            return !Equals(left, right);
        }
    }
}
