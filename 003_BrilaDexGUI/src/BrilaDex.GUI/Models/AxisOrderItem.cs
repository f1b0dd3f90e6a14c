/*
 * Pairs a numeric ID with a display name for binding, and only changes to DisplayName notify
 * listeners.
 */
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
  public class AxisOrderItem : INotifyPropertyChanged
  {
    private int _id;
    private string _displayName;

    public event PropertyChangedEventHandler PropertyChanged;

    public string DisplayName
    {
      get
      {
        return this._displayName;
      }
      set
      {
        // Assigns and then raises the event on every set, even when the new value equals the old
        // one.
        this._displayName = value;
        this.OnPropertyChanged("DisplayName");
      }
    }

    public int ID
    {
      get
      {
        return this._id;
      }
      // Raises no notification, so bindings do not refresh when ID is reassigned.
      set
      {
        this._id = value;
      }
    }

    public AxisOrderItem(int id, string displayName)
    {
      this.ID = id;
      this.DisplayName = displayName;
    }

    private void OnPropertyChanged(string propertyName)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
