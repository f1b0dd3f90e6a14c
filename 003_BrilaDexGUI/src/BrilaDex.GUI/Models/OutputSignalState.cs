/*
 * Holds the observable state of one output pin for data binding: which pin, whether it is active,
 * and its group number. GroupNumber and IsActive raise PropertyChanged only when the new value
 * differs from the stored one, while Pin raises it on every set.
 */
using BrilaDex.GUI.Enumerations;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class OutputSignalState : INotifyPropertyChanged
    {
        private Outputs _pin;
        private bool _isActive;
        private byte _groupNumber;

        public byte GroupNumber
        {
            get { return _groupNumber; }
            set { if (_groupNumber != value) { _groupNumber = value;  RaisePropertyChanged("GroupNumber"); } }
        }
        public Outputs Pin
        {
            get { return _pin; }
            set { _pin = value; RaisePropertyChanged("Pin"); }
        }
        public bool IsActive
        {
            get { return _isActive; }
            set { if (_isActive != value) { _isActive = value; RaisePropertyChanged("IsActive"); } }
        }

        /// <summary>
        /// Writes the fields directly, so construction raises no events; groupNumber is 0 when the
        /// caller omits it.
        /// </summary>
        public OutputSignalState(Outputs pin, bool isActive, byte groupNumber = 0)
        {
            //set reference vars

            _pin = pin;
            _isActive = isActive;
            _groupNumber = groupNumber;
        }

        /// <summary>
        /// The null check skips firing when nothing has subscribed to PropertyChanged.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
