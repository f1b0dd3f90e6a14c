/*
 * Holds the live state of one input pin: the pin, whether its signal is active, and a group
 * number. It raises PropertyChanged so bound views refresh. GroupNumber and IsActive notify only
 * when the value actually changes, while Pin notifies on every assignment.
 */
namespace BrilaDex.GUI.Models
{
    using BrilaDex.GUI.Enumerations;
    using System.ComponentModel;

    public class InputSignalState : INotifyPropertyChanged
    {
        #region Fields
        private Inputs pin;
        private bool isActive;
        private byte groupNumber;
        #endregion

        #region Properties
        public byte GroupNumber
        {
            get
            {
                return this.groupNumber;
            }

            set
            {
                if (this.groupNumber != value)
                {
                    this.groupNumber = value;
                    this.OnPropertyChanged("GroupNumber");
                }
            }
        }
        public Inputs Pin
        {
            get
            {
                return this.pin;
            }

            set
            {
                this.pin = value;
                this.OnPropertyChanged("Pin");
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }

            set
            {
                if (this.isActive != value)
                {
                    this.isActive = value;
                    this.OnPropertyChanged("IsActive");
                }
            }
        } 
        #endregion

        /// <summary>
        /// Assigns through the setters, but no handler can be attached yet, so no events fire here;
        /// with the defaults (false, 0) the change-checked setters leave the fields untouched.
        /// </summary>
        public InputSignalState(Inputs pin, bool isActive, byte groupNumber = 0)
        {
            this.Pin = pin;
            this.IsActive = isActive;
            this.GroupNumber = groupNumber;
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        /// <summary>
        /// Passes the property name as a plain string, so renaming a property requires updating the
        /// matching literal or bindings will miss the change.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
