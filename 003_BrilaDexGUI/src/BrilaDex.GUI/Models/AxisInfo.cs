/*
 * Pairs one ConfigAxis with an observable collection of MotorInfo entries, as a plain holder that
 * raises no change notifications.
 */
using System.Collections.ObjectModel;

namespace BrilaDex.GUI.Models
{
  public class AxisInfo
  {
    private ConfigAxis axis;
    private ObservableCollection<MotorInfo> motorsArray;

    public ConfigAxis Axis
    {
      get
      {
        return this.axis;
      }
      set
      {
        this.axis = value;
      }
    }

    public ObservableCollection<MotorInfo> MotorsArray
    {
      get
      {
        return this.motorsArray;
      }
      set
      {
        this.motorsArray = value;
      }
    }

    /// <summary>
    /// Starts both properties non-null: a new ConfigAxis and an empty collection.
    /// </summary>
    public AxisInfo()
    {
      this.axis = new ConfigAxis();
      this.motorsArray = new ObservableCollection<MotorInfo>();
    }

    /// <summary>
    /// Keeps the given references without copying or null checks.
    /// </summary>
    public AxisInfo(ConfigAxis configAxis, ObservableCollection<MotorInfo> motorsArray)
    {
      this.axis = configAxis;
      this.motorsArray = motorsArray;
    }
  }
}
