using System.ComponentModel;

namespace BrilaDex.GUI.Models {
  /// <summary>
  ///   Contains information about a module-specific keyboard shortcut.
  /// </summary>
  public class KeyboardShortcutInfo {
    #region Constructors and Destructors

    /// <summary>
    ///   Initializes a new instance of the KeyboardShortcutInfo class.
    /// </summary>
    public KeyboardShortcutInfo(AnyKeyGesture gesture,
                                Shared.Enumerations.ModuleType moduleRequired = Shared.Enumerations.ModuleType.BrilaDex) {
      // When no module is given, the shortcut requires the BrilaDex module.
      Gesture = gesture;
      ModuleRequired = moduleRequired;
    }
    #endregion

    #region Events

    /// <summary>
    ///   Occurs when a property has changed
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(string propertyName) {
      // The event is null while nothing is subscribed, so it is checked before raising.
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion

    #region Public Properties

    /// <summary>
    ///   Gets or sets the module required for the shortcut to work
    /// </summary>
    public Shared.Enumerations.ModuleType ModuleRequired { get; set; }

    /// <summary>
    ///   Gets or sets the keyboard shortcut
    /// </summary>
    public AnyKeyGesture Gesture { get; set; }
    #endregion
  }
}
