/*
 * Holds the clockwise and counter-clockwise pin descriptors for a discrete mode, and raises
 * PropertyChanged with the property's name whenever a pin setter runs. The public constructor
 * starts both pins as fresh PinDescriptor objects. DeepClone goes through the private copy
 * constructor, so the copy gets its own pin objects and shares none with the source.
 */
using BrilaDex.GUI.Shared.Abstract;
using BrilaDex.GUI.Constants;
using System.Windows;
using System.ComponentModel;

namespace BrilaDex.GUI.Models
{
    public class DiscreteMode : IDeepClonable<DiscreteMode>, INotifyPropertyChanged
    {
        private PinDescriptor cwPin;
        private PinDescriptor ccwPin;

        public PinDescriptor CCWPin
        {
            get
            {
                return this.ccwPin;
            }
            set
            {
                ccwPin = value;
                OnPropertyChanged("CCWPin");
            }
        }

        public PinDescriptor CWPin
        {
            get
            {
                return this.cwPin;
            }
            set
            {
                cwPin = value;
                OnPropertyChanged("CWPin");
            }
        }

        public DiscreteMode()
        {
            this.CCWPin = new PinDescriptor();
            this.CWPin = new PinDescriptor();
        }

        private DiscreteMode(DiscreteMode obj)
        {
            // A null pin on the source stays null on the copy. Any other pin is cloned through its
            // own DeepClone, so editing the copy's pins leaves the source untouched.
            this.CWPin = obj.CWPin != null ? obj.CWPin.DeepClone() : null;
            this.CCWPin = obj.CCWPin != null ? obj.CCWPin.DeepClone() : null;
            OnPropertyChanged(string.Empty);
        }

        public DiscreteMode DeepClone()
        {
            return new DiscreteMode(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when at least one handler is attached. Otherwise a setter just
        /// stores its value.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
