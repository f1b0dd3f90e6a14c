/*
 * Describes a preset's identity and label: material, thickness, units, type, default flag, name
 * and timestamps, with each setter raising PropertyChanged only on a real change. When no explicit
 * name is set, Name falls back to a label built from material, thickness and units, which is why
 * setting Material, Thickness or DistanceUnits also announces DefaultName. Equality and hashing
 * both use that effective name ignoring case, and OxyPreset takes its identity from this.
 * DeepClone copies every field into a new instance through a private copy constructor.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using BrilaDex.GUI.Annotations;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Enumerations;
using BrilaDex.GUI.Shared.Helpers;
using JetBrains.Annotations;

namespace BrilaDex.GUI.Oxyfuel.Models
{
  public class OxyPresetMetadata
    : INotifyPropertyChanged, IEquatable<OxyPresetMetadata>, IDeepClonable<OxyPresetMetadata>
  {
    #region Private Fields

    private string _material;
    private double _thickness;
    private bool _isDefaultSetup;
    private string _name;
    private string _defaultName;
    private PresetType _presetType;
    private DistanceUnits _distanceUnits;
    private DateTime _created;
    private DateTime _modified;

    #endregion

    #region Instantiation

    /// <summary>
    /// Requires a non-empty name and throws ArgumentException otherwise; material starts empty,
    /// thickness starts at PMConstants.DoubleDefaultValue, units start as Standard and the default
    /// name is left unset.
    /// </summary>
    public OxyPresetMetadata(PresetType ptype, [NotNull] string name)
    {
      _created      = DateTime.Now;
      _modified     = DateTime.Now;
      _material     = string.Empty;
      _thickness    = PMConstants.DoubleDefaultValue;
      _isDefaultSetup = false;
      if (string.IsNullOrEmpty(name))
      {
        throw new ArgumentException($"{nameof(name)} cannot be null or empty should use OxyPresetMetadata(PresetType ptype, string material, double thickness, DistanceUnits units, bool isDefault = false) to set other properties as well.");
      }
      _name = name;
      _presetType = ptype;
      _distanceUnits = DistanceUnits.Standard;
    }

    /// <summary>
    /// No explicit name is taken here, so Name falls back to the built label; BuildDefaultName runs
    /// last because it reads the material, thickness and units assigned just before it.
    /// </summary>
    public OxyPresetMetadata(PresetType ptype, string material, double thickness, DistanceUnits units, bool isDefault = false)
    {
      _created      = DateTime.Now;
      _modified     = DateTime.Now;
      _material     = material;
      _presetType   = ptype;
      _isDefaultSetup = isDefault;
      _thickness    = thickness;
      _distanceUnits = units;
      _defaultName  = BuildDefaultName();
    }

    /// <summary>
    /// Copies every field one for one, and strings are shared as they are, since they cannot
    /// change; event subscribers are not copied.
    /// </summary>
    private OxyPresetMetadata(OxyPresetMetadata other)
    {
      _name              = other._name;
      _defaultName       = other._defaultName;
      _material          = other._material;
      _isDefaultSetup    = other._isDefaultSetup;
      _distanceUnits     = other._distanceUnits;
      _modified          = other._modified;
      _created           = other._created;
      _presetType        = other._presetType;
      _thickness         = other._thickness;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// With material "Steel" and thickness 10 this gives "Steel 10" in Standard units or "Steel
    /// 10'" in any other unit; a thickness of 0 or less gives just "Steel", and an empty material
    /// gives "" whatever the thickness. Thickness is formatted with the current culture, so 12.5
    /// can appear as "12,5".
    /// </summary>
    private string BuildDefaultName()
    {
      var sb = new StringBuilder();
      if (!string.IsNullOrEmpty(_material))
      {
        sb.Append($"{_material}");
        sb.Append(_thickness > 0 ? $" {_thickness}{((_distanceUnits.Equals(DistanceUnits.Standard)) ? "" : "'")}" : string.Empty);
      }

      return sb.ToString();
    }

    #endregion

    #region Public Properties


    public string Material
    {
      get { return _material; }
      set
      {
        // The static object.Equals compares strings ordinally and case-sensitively and handles
        // null on either side; DefaultName is announced too, because it is computed from this
        // value.
        if (Equals(_material, value)) return;
        _material = value;
        PropertyChanged.Raise(this, nameof(Material));
        PropertyChanged.Raise(this, nameof(DefaultName));
      }
    }

    public double Thickness
    {
      get { return _thickness; }
      set
      {
        if (Math.Abs(_thickness - value) < SharedConstants.DoubleValueDifference) return;
        _thickness = value;
        PropertyChanged.Raise(this, nameof(Thickness));
        PropertyChanged.Raise(this, nameof(DefaultName));
      }
    }

    public bool IsDefaultSetup
    {
      get { return _isDefaultSetup; }
      set
      {
        if (!_isDefaultSetup.Equals(value))
        {
          _isDefaultSetup = value;
          PropertyChanged.Raise(this, nameof(IsDefaultSetup));
        }
      }
    }

    public DistanceUnits DistanceUnits
    {
      get { return _distanceUnits; }
      set
      {
        if (_distanceUnits.Equals(value)) return;
        _distanceUnits = value;
        PropertyChanged.Raise(this, nameof(DistanceUnits));
        PropertyChanged.Raise(this, nameof(DefaultName));
      }
    }

    public string Name
    {
      get
      {
        // A null or empty stored name yields the built label, so this getter never returns null,
        // although it can return "" when the material is empty.
        return string.IsNullOrEmpty(_name) ? BuildDefaultName() : _name;
      }

      set
      {
        // Null is rejected, but an empty string is accepted and switches the name back to the
        // built label.
        if (value == null)
        {
          throw new ArgumentNullException($"{nameof(value)} cannot be null should use set method instead");
        }

        // Compares ignoring case, so renaming "steel" to "Steel" is treated as no change: nothing
        // is stored and no event fires.
        if (!string.Equals(value, _name, StringComparison.OrdinalIgnoreCase))
        {
          _name = value;
          PropertyChanged.Raise(this, nameof(Name));
        }
      }
    }

    /// <summary>
    /// Recomputed on every read, with nothing cached.
    /// </summary>
    public string DefaultName => BuildDefaultName();

    public PresetType PresetType
    {
      get { return _presetType; }
      set
      {
        if (_presetType == value) return;
        _presetType = value;
        PropertyChanged.Raise(this, nameof(PresetType));
      }
    }

    public DateTime Created
    {
      get { return _created; }
      set
      {
        if (_created.Equals(value)) return;
        _created = value;
        PropertyChanged.Raise(this, nameof(Created));
      }
    }

    public DateTime Modified
    {
      get { return _modified; }
      set
      {
        if (_modified.Equals(value)) return;
        _modified = value;
        PropertyChanged.Raise(this, nameof(Modified));
      }
    }

    #endregion

    #region Membership Methods

    /// <summary>
    /// Matches the Name getter, so list and combo-box items show the effective name.
    /// </summary>
    public override string ToString()
    {
      return string.IsNullOrEmpty(_name) ? BuildDefaultName() : _name;
    }

    #endregion

    #region Implementation of INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Implementation of IDeepClonable<OxyPresetMetadata>

    public OxyPresetMetadata DeepClone()
    {
      return new OxyPresetMetadata(this);
    }

    #endregion

    #region Implementation of IEquatable<OxyPresetMetadata>

    /// <summary>
    /// Compares effective names, so two unnamed entries with the same material, thickness and units
    /// (for example both "Steel 10") are equal.
    /// </summary>
    public bool Equals(OxyPresetMetadata other)
    {
      if (ReferenceEquals(other, null))
      {
        return false;
      }

      if (ReferenceEquals(this, other))
      {
        return true;
      }

      return string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
    }

    public override bool Equals(object obj)
    {

      if (ReferenceEquals(this, obj))
      {
        return true;
      }

      if (ReferenceEquals(obj, null))
      {
        return false;
      }

      // Exact type match is required, so a derived instance never equals a base instance.
      if (GetType() != obj.GetType())
        return false;

      return Equals((OxyPresetMetadata) obj);
    }

    public override int GetHashCode()
    {
      // Uses the same case-insensitive comparer as Equals, so entries that are equal also share a
      // hash code.
      return Name == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Name);
    }

    /// <summary>
    /// Inside this class, Equals with two arguments binds to the static object.Equals, which
    /// handles nulls and then calls the virtual Equals.
    /// </summary>
    public static bool operator ==(OxyPresetMetadata left, OxyPresetMetadata right)
    {
      return Equals(left, right);
    }

    public static bool operator !=(OxyPresetMetadata left, OxyPresetMetadata right)
    {
      return !Equals(left, right);
    }

    #endregion


  }
}
