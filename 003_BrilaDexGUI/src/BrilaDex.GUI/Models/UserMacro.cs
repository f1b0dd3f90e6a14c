namespace BrilaDex.GUI.Models {
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using BrilaDex.GUI.Annotations;
  using BrilaDex.GUI.Shared.Abstract;

  /// <summary>
  ///   A user defined macro
  /// </summary>
  public partial class UserMacro :
    INotifyPropertyChanged,
    IEquatable<UserMacro>,
    IDeepClonable<UserMacro> {

    private int _id;

    private string _caption;

    private string _action;

    /// <summary>
    ///   Initializes a new instance of the <see cref="UserMacro" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    /// <param name="caption">The caption.</param>
    /// <param name="action">The action.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserMacro(int id, string caption, string action) {
      InitializeRuntime();
      AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
      _id = id;
      _caption = caption;
      _action = action;
    }

    /// <summary>
    ///   The action executed by the macro
    /// </summary>
    /// <value>
    ///   The action
    /// </value>
    public string Action {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return _action;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        // Compares strings by value, so assigning an equal string raises no notification.
        if (_action != value) {
          _action = value;
          OnPropertyChanged(GetString(133432));
        }
      }
    }

    /// <summary>
    ///   The caption for the macro
    /// </summary>
    /// <value>
    ///   The caption
    /// </value>
    public string Caption {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return _caption;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        // Compares strings by value, so assigning an equal string raises no notification.
        if (_caption != value) {
          _caption = value;
          OnPropertyChanged(GetString(65260));
        }
      }
    }

    /// <summary>
    ///   Gets the ID
    /// </summary>
    /// <value>
    ///   The identifier.
    /// </value>
    public int ID {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        return _id;
      }
      // Unlike Caption and Action, setting ID never raises PropertyChanged.
      [MethodImpl(MethodImplOptions.NoInlining)]
      set {
        _id = value;
      }
    }

    /// <summary>
    ///   Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    ///   A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() {
      // Must stay consistent with Equals, which compares only ID. Changing ID while the macro sits
      // in a hash set or dictionary key leaves it under its old bucket.
      return ID.GetHashCode();
    }

    /// <summary>
    ///   Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) {
      // Any non-UserMacro object, including null, becomes null here and compares unequal.
      return Equals(obj as UserMacro);
    }

    /// <summary>
    ///   Determines whether the specified <see cref="T:BrilaDex.GUI.Models.UserMacro" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="T:BrilaDex.GUI.Models.UserMacro" /> to compare with this instance.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="T:BrilaDex.GUI.Models.UserMacro" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(UserMacro obj)
    {
      // Equality depends only on ID, so two macros with different Caption or Action but the same
      // ID are equal. A null argument gives false.
      return obj != null && obj.ID == ID;
    }

    /// <summary>
    /// Strings are immutable, so copying the references is enough for an independent copy. The
    /// clone has the same ID, so it equals the original. It starts with no PropertyChanged
    /// subscribers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private UserMacro(UserMacro obj) {
      InitializeRuntime();
      AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
      this._id = obj._id;
      this._caption = obj._caption;
      this._action = obj._action;
    }

    /// <summary>
    ///   Creates a deep clone of this instance.
    /// </summary>
    /// <returns>
    ///   The new deep clone of this instance with all properties set
    /// </returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UserMacro DeepClone() {
      return new UserMacro(this);
    }

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnPropertyChanged(string propertyName) {
      // Reading the event into a local first keeps an unsubscribe between the null check and the
      // call from invoking null.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null) {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetString(int id) {
      return (string)MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(id);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitializeRuntime() {
      GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.GFMEJENLBJHOHHCPBAGPOKHPLIAHCMCKJIIC();
    }
  }
}
