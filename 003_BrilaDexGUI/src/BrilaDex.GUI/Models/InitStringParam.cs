using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using BrilaDex.GUI.Constants;
using BrilaDex.GUI.Shared.Constants;
using BrilaDex.GUI.Shared.Helpers;

namespace BrilaDex.GUI.Models {
  /// <summary>
  ///   An initialization string parameter of the controller.
  /// </summary>
  [SuppressMessage("ReSharper", "InconsistentNaming")]
  public class InitStringParam : INotifyPropertyChanged, IEquatable<InitStringParam> {
    #region Fields

    /// <summary>
    ///   Describes if the value of the parameter is defined.
    /// </summary>
    bool ___IsDefined;

    /// <summary>
    ///   The value of the <see cref="Group" /> property.
    /// </summary>
    ParamGroup _Group;

    /// <summary>
    ///   The readonly value of the <see cref="Code" /> property.
    /// </summary>
    readonly string _Code;
    #region Properties
    #region Public Properties

    /// <summary>
    ///   Gets or sets the group of the parameter.
    /// </summary>
    public ParamGroup Group {
      get { return _Group; }
      set {
        _Group = value;
        PropertyChanged.Raise(this, "Group");
      }
    }

    /// <summary>
    ///   Gets the readonly name of the parameter.
    /// </summary>
    public string Code { get { return _Code; } }

    /// <summary>
    ///   Gets the readonly dictionary of the parameters.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, double> Parameters { get; }

    /// <summary>
    ///   Gets or sets the value that describes if the parameter is defined.
    /// </summary>
    public bool IsDefined {
      get { return ___IsDefined; }
      set {
        // Only a real change raises the event. Group, by contrast, raises it on every set.
        if (value != ___IsDefined) {
          ___IsDefined = value;
          PropertyChanged.Raise(this, "IsDefined");
        }
      }
    }
    #endregion
    #endregion
    #endregion
    #region Constructors

    /// <summary>
    ///   Initializes a new instance of the <see cref="InitStringParam" /> class.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <param name="isDefined">if set to <c>true</c> the parameter is defined.</param>
    /// <param name="group">The group.</param>

    public InitStringParam(string code, bool isDefined, ParamGroup group) {
      // Fields are assigned directly, so construction raises no PropertyChanged. Parameters always
      // starts empty and is never null.
      _Code = code;
      ___IsDefined = isDefined;
      _Group = group;
      Parameters = new System.Collections.Generic.Dictionary<string, double>();
    }
    #endregion
    #region Implementation of IEquatable<InitStringParam> and overrided operators

    /// <inheritdoc />
    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Equalses the specified other.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns><see cref="bool" />.</returns>

    public bool Equals(InitStringParam other) {
        if (ReferenceEquals(null, other))
            return false;
        if (ReferenceEquals(this, other))
            return true;
        // Codes are split on commas, semicolons and slashes. With at least three pieces, the first
        // piece is ignored, the second is compared ignoring case, and the third is compared as a
        // number within a tolerance. So "x,AB,1.5" equals "y;ab;1.5".
        var splitThis = Regex.Split(Code, @"[,;\/]");
        var splitOther = Regex.Split(other.Code, @"[,;\/]");
        // Codes with fewer than three pieces fall back to comparing the whole code ignoring case.
        if (splitThis.Length < 3 || splitOther.Length < 3)
            return string.Equals(Code, other.Code, StringComparison.OrdinalIgnoreCase);
        return string.Equals(splitThis[1], splitOther[1], StringComparison.OrdinalIgnoreCase)
                 && Math.Abs(HelperMethods.GetDouble(splitThis[2], PMConstants.DoubleDefaultValue) -
                             HelperMethods.GetDouble(splitOther[2], PMConstants.DoubleDefaultValue)) <
                 SharedConstants.DoubleValueDifference;
      }

    /// <inheritdoc />
    /// <summary>Determines whether the specified <see cref="object" /> is equal to this instance.</summary>
    /// <param name="obj">The object to compare with the current object.</param>
    /// <returns>
    ///   <see langword="true" /> if the specified object  is equal to the current object; otherwise,
    ///   <see langword="false" />.
    /// </returns>
    public override bool Equals(object obj) {
      if (ReferenceEquals(null, obj))
        return false;
      if (ReferenceEquals(this, obj))
        return true;
      // Requiring the exact runtime type keeps a derived instance from equalling a base one, which
      // keeps the comparison symmetric.
      return obj.GetType() == GetType() && Equals((InitStringParam)obj);
    }

    /// <inheritdoc />
    /// <summary>Serves as the default hash function.</summary>
    /// <returns>
    ///   A hash code for the current object.
    /// </returns>
    public override int GetHashCode() {
      // Only the second piece is hashed, ignoring case, because it is the only piece that equal
      // codes must share. The tolerant number cannot be hashed, so it is left out. Since Code is
      // readonly, the hash stays stable for the life of the object.
      var split = Regex.Split(Code, @"[,;\/]");
      return StringComparer.OrdinalIgnoreCase.GetHashCode(split.Length > 1 ? split[1] : Code);
    }

    /// <summary>
    ///   Implements the operator ==.
    /// </summary>
    /// <param name="left">The left.</param>
    /// <param name="right">The right.</param>
    /// <returns>The result of the operator.</returns>

    public static bool operator ==(InitStringParam left, InitStringParam right) { return Equals(left, right); }

    /// <summary>
    ///   Implements the operator !=.
    /// </summary>
    /// <param name="left">The left.</param>
    /// <param name="right">The right.</param>
    /// <returns>The result of the operator.</returns>

    public static bool operator !=(InitStringParam left, InitStringParam right) { return !Equals(left, right); }
    #endregion
  }
}
