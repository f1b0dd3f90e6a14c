namespace BrilaDex.GUI.Models
{
  using BrilaDex.GUI.Shared.Abstract;
  using System.ComponentModel;
  using Constants = BrilaDex.GUI.Constants.PMConstants;

  /// <summary>
  /// Contains all the spindle settings that are configurable.
  /// </summary>
  public class SpindleSettings : IDeepClonable<SpindleSettings>, INotifyPropertyChanged
  {

    #region declaration

    private SpindleMode controlMode;
    private double spinUpDelay;
    private double spinDownDelay;
    private PwmMode pwmSettings;
    private StepDirMode stepDirSettings;
    private DiscreteMode discreteSettings;

    #endregion

    #region constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SpindleSettings" /> class.
    /// </summary>
    public SpindleSettings()
    {
      // The mode stays Unknown until it is assigned.
      controlMode = SpindleMode.Unknown;
      spinDownDelay = Constants.DoubleDefaultValue;
      this.pwmSettings = new PwmMode();
      this.stepDirSettings = new StepDirMode();
      this.discreteSettings = new DiscreteMode();
      this.spinUpDelay = Constants.DoubleDefaultValue;
    }

    #endregion




    #region properties

    public DiscreteMode DiscreteSettings



    {

      get
      {
        return this.discreteSettings;
      }

      set
      {
        this.discreteSettings = value;
        // The string must match the property name; change it whenever the property is renamed. The
        // event is raised on every assignment, even when the value is unchanged.
        this.RaisePropertyChanged("DiscreteSettings");
      }
    }

    public StepDirMode StepDirSettings
    {
      get
      {
        return this.stepDirSettings;
      }

      set
      {
        this.stepDirSettings = value;
        this.RaisePropertyChanged("StepDirSettings");
      }
    }

    public PwmMode PWMSettings
    {
      get
      {
        return this.pwmSettings;
      }

      set
      {
        this.pwmSettings = value;
        this.RaisePropertyChanged("PWMSettings");
      }
    }

    public double SpinDownDelay
    {
      get
      {
        return this.spinDownDelay;
      }

      set
      {
        this.spinDownDelay = value;
        this.RaisePropertyChanged("SpinDownDelay");
      }
    }

    public double SpinUpDelay
    {
      get
      {
        return this.spinUpDelay;
      }

      set
      {
        this.spinUpDelay = value;
        this.RaisePropertyChanged("SpinUpDelay");
      }
    }

    public SpindleMode ControlMode
    {
      get
      {
        return this.controlMode;
      }

      set
      {
        this.controlMode = value;
        this.RaisePropertyChanged("ControlMode");
      }
    }

    #endregion




    #region Methods

    /// <summary>
    /// Initializes a new instance of the <see cref="SpindleSettings" /> class as a deep copy of the given object.
    /// </summary>
    /// <param name="obj">The object.</param>
    private SpindleSettings(SpindleSettings obj)
    {
      // The setters raise PropertyChanged, but the new copy has no subscribers at this point.
      this.ControlMode = obj.ControlMode;
      this.SpinUpDelay = obj.SpinUpDelay;
      this.SpinDownDelay = obj.SpinDownDelay;
      // Each sub-settings object is cloned, so edits to the copy never reach the original. A null
      // one stays null in the copy.
      this.PWMSettings = obj.PWMSettings != null ? obj.PWMSettings.DeepClone() : null;
      this.StepDirSettings = obj.StepDirSettings != null ? obj.StepDirSettings.DeepClone() : null;
      this.DiscreteSettings = obj.DiscreteSettings != null ? obj.DiscreteSettings.DeepClone() : null;
      // An empty property name tells listeners that every property may have changed. On a copy
      // that has just been built, no handler is attached yet, so nothing is raised here.
      this.RaisePropertyChanged(string.Empty);
    }



    /// <summary>
    /// Performs a deep copy.
    /// </summary>
    /// <returns>
    /// A copy of the object.
    /// </returns>
    public SpindleSettings DeepClone()
    {
      // The clone does not carry over the PropertyChanged subscribers of this instance.
      return new SpindleSettings(this);
    }



    #endregion

    #region INotifyPropertyChanged Members

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region methods

    /// <summary>
    /// Raises the property changed.
    /// </summary>
    /// <param name="property">The property.</param>
    private void RaisePropertyChanged(string property)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(property));
      }
    }

    #endregion
  }
}
