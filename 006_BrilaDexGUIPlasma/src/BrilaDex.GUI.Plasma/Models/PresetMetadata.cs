/*
 * Holds the settings of one plasma cutting preset: cutting system, amperage, material, thickness,
 * consumables, units, flags and timestamps. Each property setter raises PropertyChanged only when
 * the value really changes. The display name is either set explicitly or built from amperage,
 * consumables, material, thickness and units. So the setters of those inputs also announce a
 * DefaultName change. Equality and hashing rest only on that name, compared case-insensitively.
 * DeepClone goes through a private constructor that copies every backing field.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using BrilaDex.GUI.Annotations;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Plasma.Enumerations;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Plasma.Models
{
    public partial class PresetMetadata : INotifyPropertyChanged, IDeepClonable<PresetMetadata>, IEquatable<PresetMetadata>
    {
        /// <summary>
        /// Builds a named preset whose cutting parameters start at placeholder values: "Other" for
        /// system and material, Unknown consumables and metric units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetMetadata(PresetType ptype, [NotNull] string name)
        {
            // An empty name is rejected here as well as null, because the Name getter would
            // otherwise fall back to the generated name.
            if(string.IsNullOrEmpty(name)) throw new ArgumentException($"{ nameof(name) } cannot be null.");

            // set values
            Name                = name;
            PresetType          = ptype;
            // Stores the enum's text rather than the enum, so the same string property can also
            // hold systems passed in as free text by the second constructor.
            PlasmaCuttingSystem = Enumerations.PlasmaCuttingSystem.Other.ToString();
            Amperage            = PMConstants.DoubleDefaultValue;
            Material            = MaterialType.Other.ToString();
            Thickness           = PMConstants.DoubleDefaultValue;
            ConsumablesType     = ConsumablesType.Unknown;
            IsDefaultSetup      = false;
            DistanceUnits       = DistanceUnits.Metric;
            // Chained assignment gives both timestamps the identical instant, so a fresh preset
            // reads as never modified.
            Created = Modified = DateTime.Now;
        }

        /// <summary>
        /// Leaves _name unset, so Name and ToString report the name generated from the parameters
        /// until a name is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetMetadata(PresetType ptype, string system, double amperage, string material, double thickness,
            ConsumablesType ctype, DistanceUnits units, bool isDefault = false)
        {
            PresetType          = ptype;
            PlasmaCuttingSystem = system;
            Amperage            = amperage;
            Material            = material;
            Thickness           = thickness;
            ConsumablesType     = ctype;
            IsDefaultSetup      = isDefault;
            DistanceUnits       = units;
            Created = Modified = DateTime.Now;
            // The snapshot is taken after every parameter above is assigned, since
            // GenerateAutoName reads them through the properties.
            _defaultName        = GenerateAutoName();
        }

        /// <summary>
        /// Typed overload that converts system and material enums to their text. PresetType is not
        /// assigned here and keeps its default value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetMetadata(PlasmaCuttingSystem system, double amperage, MaterialType material, double thickness,
                              ConsumablesType type, DistanceUnits units, bool isDefault = false)
        {
            PlasmaCuttingSystem = system.ToString();
            Amperage            = amperage;
            Material            = material.ToString();
            Thickness           = thickness;
            ConsumablesType     = type;
            IsDefaultSetup      = isDefault;
            DistanceUnits       = units;
            Created = Modified = DateTime.Now;
            _defaultName        = GenerateAutoName();
        }

        /// <summary>
        /// Copies backing fields directly, bypassing the setters, so no change events fire and the
        /// tolerance checks are skipped. Subscribers to PropertyChanged are not carried over.
        /// Strings are shared, which is harmless since they are immutable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PresetMetadata([NotNull] PresetMetadata other)
        {
            _name                = other._name;
            _defaultName         = other._defaultName;
            _presetType          = other._presetType;
            _cuttingTypeSet      = other._cuttingTypeSet;
            _plasmaCuttingSystem = other._plasmaCuttingSystem;
            _amperage            = other._amperage;
            _material            = other._material;
            _thickness           = other._thickness;
            _consumablesType     = other._consumablesType;
            _isDefaultSetup      = other._isDefaultSetup;
            _distanceUnits       = other._distanceUnits;
            _created             = other._created;
            _modified            = other._modified;
        }

        /// <summary>
        /// An explicit user name; when null or empty, readers fall back to the generated name.
        /// </summary>
        private string _name;
        /// <summary>
        /// Holds the generated name at construction time. The DefaultName property does not read it
        /// and recomputes instead.
        /// </summary>
        private string _defaultName;

        /// <summary>
        /// Builds the name from the current parameters, each part followed by a space. Example:
        /// Amperage 45, Unknown consumables, Material "Other", Thickness 6, Metric gives "45A Other
        /// 6mm ". The result keeps that trailing space, and an all-empty input yields "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GenerateAutoName()
        {
            var sb = new StringBuilder();
            if(Amperage > 0)
            {
                // Skipped for zero or negative amperage. The number uses the current culture's
                // format, so 1.5 can render as "1,5".
                sb.Append($"{ Amperage }A ");
            }
            if(!ConsumablesType.Equals(ConsumablesType.Unknown))
            {
                sb.Append($"{ ConsumablesType } ");
            }
            if(!string.IsNullOrEmpty(Material))
            {
                sb.Append($"{ Material } ");
                // Thickness is printed only together with a non-empty material, so a positive
                // thickness with no material is dropped. Any unit other than Metric is labelled
                // "in.".
                sb.Append(Thickness > 0d
                              ? $"{ Thickness }{ (DistanceUnits.Equals(DistanceUnits.Metric) ?"mm":"in.") } "
                              : string.Empty);
            }
            return sb.ToString();
        }

        private PresetType _presetType;
        private CuttingTypeSet _cuttingTypeSet;
        private string _plasmaCuttingSystem;
        private double _amperage;
        private string _material;
        private double _thickness;
        private ConsumablesType _consumablesType;
        private bool _isDefaultSetup;
        private DistanceUnits _distanceUnits;
        private DateTime _created;
        private DateTime _modified;

        /// <summary>
        /// Not part of the generated name, so its setter raises no DefaultName change.
        /// </summary>
        public string PlasmaCuttingSystem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _plasmaCuttingSystem; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Static object.Equals, so the comparison is ordinal and case-sensitive, and null
                // matches null.
                if(Equals(_plasmaCuttingSystem, value))
                    return;
                _plasmaCuttingSystem = value;
                PropertyChanged.Raise(this, nameof(PlasmaCuttingSystem));
            }
        }

        public double Amperage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _amperage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Changes smaller than SharedConstants.DoubleValueDifference are ignored and raise
                // nothing.
                if(Math.Abs(_amperage - value) < SharedConstants.DoubleValueDifference)
                    return;
                _amperage = value;
                // for efficiency, recreate name every time any of the other parameters change
                PropertyChanged.Raise(this, nameof(Amperage));
                // DefaultName has no setter, so listeners learn of the new generated text only
                // through this extra notification.
                PropertyChanged.Raise(this, nameof(DefaultName));
            }
        }

        public string Material
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _material; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Case-sensitive, unlike Name, so "steel" to "Steel" counts as a change and
                // renames an unnamed preset.
                if(Equals(_material, value))
                    return;
                _material = value;
                // for efficiency, recreate name every time any of the other parameters change
                PropertyChanged.Raise(this, nameof(Material));
                PropertyChanged.Raise(this, nameof(DefaultName));
            }
        }

        public double Thickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _thickness; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(Math.Abs(_thickness - value) < SharedConstants.DoubleValueDifference)
                    return;
                _thickness = value;
                // for efficiency, recreate name every time any of the other parameters change
                PropertyChanged.Raise(this, nameof(Thickness));
                PropertyChanged.Raise(this, nameof(DefaultName));
            }
        }

        public ConsumablesType ConsumablesType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _consumablesType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Switching to or from Unknown adds or removes the consumables part of the
                // generated name.
                if(_consumablesType.Equals(value))
                    return;
                _consumablesType = value;
                // for efficiency, recreate name every time any of the other parameters change
                PropertyChanged.Raise(this, nameof(ConsumablesType));
                PropertyChanged.Raise(this, nameof(DefaultName));
            }
        }

        /// <summary>Flagges this preset is default.
        /// </summary>
        public bool IsDefaultSetup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isDefaultSetup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only its own notification is raised, since the flag is not part of the name.
                if(_isDefaultSetup.Equals(value))
                    return;
                _isDefaultSetup = value;
                // for multipreset settings validation
                PropertyChanged.Raise(this, nameof(IsDefaultSetup));
            }
        }

        public DistanceUnits DistanceUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _distanceUnits; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(_distanceUnits.Equals(value))
                    return;
                _distanceUnits = value;
                // for efficiency, recreate name every time any of the other parameters change
                PropertyChanged.Raise(this, nameof(DistanceUnits));
                PropertyChanged.Raise(this, nameof(DefaultName));
            }
        }

        /// <summary>
        /// Reading an unnamed preset computes the name from the current parameters each time, so
        /// the result follows later parameter edits.
        /// </summary>
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return string.IsNullOrEmpty(_name)
                           ? GenerateAutoName()
                           : _name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only null is refused. Setting "" is accepted and makes the getter fall back to
                // the generated name.
                if(value == null)
                    throw new ArgumentNullException($"Cannot set unspecified Name.");
                // A change in letter case alone, such as "Plate" to "PLATE", is treated as no
                // change and is not stored.
                if (value.Equals(_name, StringComparison.OrdinalIgnoreCase))
                    return;
                _name = value;
                PropertyChanged.Raise(this, nameof(Name));
            }
        }

        /// <summary>
        /// Always the generated text, even when an explicit Name is set.
        /// </summary>
        public string DefaultName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GenerateAutoName (); }
        }

        public PresetType PresetType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _presetType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Changing the type leaves the name untouched.
                if(_presetType == value)
                    return;
                _presetType = value;
                PropertyChanged.Raise(this, nameof(PresetType));
            }
        }

        public CuttingTypeSet CuttingTypeSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _cuttingTypeSet; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Raises only its own notification, as the cutting types do not appear in the
                // name.
                if(_cuttingTypeSet.Equals (value))
                    return;
                _cuttingTypeSet = value;
                // for multipreset settings validation
                PropertyChanged.Raise(this, nameof(CuttingTypeSet));
            }
        }

        /// <summary>
        /// Not updated by any other setter; callers decide when timestamps move.
        /// </summary>
        public DateTime Created
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _created; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(_created.Equals(value))
                    return;
                _created = value;
                PropertyChanged.Raise(this, nameof(Created));
            }
        }

        /// <summary>
        /// Other property setters never touch this value, so edits do not refresh it automatically.
        /// </summary>
        public DateTime Modified
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _modified; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if(_modified.Equals(value))
                    return;
                _modified = value;
                PropertyChanged.Raise(this, nameof(Modified));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns an independent PresetMetadata with equal field values and no event subscribers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PresetMetadata DeepClone()
        {
            return new PresetMetadata(this);
        }

        /// <summary>
        /// Identity rests solely on Name. Two presets with different amperage but the same name,
        /// ignoring case, are equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(PresetMetadata other)
        {
            if(ReferenceEquals(other, null))
                return false;
            if(ReferenceEquals(this, other))
                return true;
            // Because Name falls back to the generated text, two unnamed presets with matching
            // amperage, consumables, material and thickness compare equal.
            return string.Equals(Name,
                                 other.Name,
                                 StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same result as the Name getter, but it reads the field directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return string.IsNullOrEmpty(_name)
                       ? GenerateAutoName()
                       : _name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if(ReferenceEquals(null, obj))
                return false;
            if(ReferenceEquals(this, obj))
                return true;
            // An exact type match is required, so an instance of a derived class never equals a
            // base instance.
            if(obj.GetType() != this.GetType())
                return false;
            return Equals((PresetMetadata)obj);
        }

        /// <summary>
        /// Uses the same case-insensitive comparer as Equals, keeping equal objects at equal
        /// hashes. For an unnamed preset the hash changes whenever a name-forming parameter
        /// changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return Name == null ? 0 : (StringComparer.OrdinalIgnoreCase.GetHashCode(Name));
        }

        /// <summary>
        /// Static object.Equals handles nulls first: two nulls are equal and one null is not.
        /// Otherwise it dispatches to the overridden Equals(object).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(PresetMetadata left, PresetMetadata right)
        {
            return Equals(left, right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(PresetMetadata left, PresetMetadata right)
        {
            return !Equals(left, right);
        }
    }
}
